/*
 * Message with code 3145732 carrying a TemplateDetailResponse list under the same getAllTemplate
 * key as the private-template response.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetAllTemplateResponse : AbstractMessage {

	
	public GetAllTemplateResponse() : base(3145732, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "getAllTemplate", Required = Required.Default)]
	public List<TemplateDetailResponse> getAllTemplate { get; set; }
}
}
