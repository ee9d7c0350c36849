/*
 * Message with code 1048584, next after HeartBeatRequest's, holding an int msgIdResponse that is
 * zero until set.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class HeartBeatResponse : AbstractMessage {

	public HeartBeatResponse() : base(1048584, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "msgIdResponse", Required = Required.Default)]
	public int msgIdResponse { get; set; }
}
}
