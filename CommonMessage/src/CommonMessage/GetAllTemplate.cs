/*
 * Message with code 3145731 whose only payload is an int game id, sent via JavaWrapper.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetAllTemplate : AbstractMessage {

	
	public GetAllTemplate() : base(3145731, 0L, 0L) { }

	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId { get; set; }
}
}
