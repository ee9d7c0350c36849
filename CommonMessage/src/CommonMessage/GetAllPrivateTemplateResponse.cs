/*
 * Message with code 3145741 holding a list of TemplateDetailResponse, the same element type that
 * GetAllTemplateResponse uses.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetAllPrivateTemplateResponse : AbstractMessage {

	
	public GetAllPrivateTemplateResponse() : base(3145741, 0L, 0L) { }
	
	/// <summary>
	/// Null until assigned.
	/// </summary>
	[JsonProperty(PropertyName = "getAllTemplate", Required = Required.Default)]
	public List<TemplateDetailResponse> getAllTemplate { get; set; }
}
}
