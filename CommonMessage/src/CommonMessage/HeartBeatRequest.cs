/*
 * Message with code 1048583 carrying an int msgId that starts at zero.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class HeartBeatRequest : AbstractMessage {

	public HeartBeatRequest() : base(1048583, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "msgId", Required = Required.Default)]
	public int msgId { get; set; }
}
}
