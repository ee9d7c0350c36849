/*
 * Message with code 3145740 holding a long chip amount and an int game id;
 * GetAllPrivateTemplateResponse uses the next code, 3145741.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetAllPrivateTemplate : AbstractMessage {

	
	public GetAllPrivateTemplate() : base(3145740, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "chips", Required = Required.Default)]
	public long chips { get; set; }
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId { get; set; }
}
}
