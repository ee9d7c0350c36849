/*
 * Message with code 3145742 carrying an int template id and a string, serialized via JavaWrapper.
 */
using Newtonsoft.Json;
using UnityEngine;


namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class FindMePrivateTable : AbstractMessage {

	
	public FindMePrivateTable() : base(3145742, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "templateId", Required = Required.Default)]
	public int templateId { get; set; }
	/// <summary>
	/// Null on a new instance until assigned.
	/// </summary>
	[JsonProperty(PropertyName = "shortUrl", Required = Required.Default)]
	public string shortUrl { get; set; }
}
}
