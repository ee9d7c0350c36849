/*
 * Message with code 1048581, one above HandShake's, carrying a single connStatus bool that is
 * false until set.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class HandShakeResponse : AbstractMessage {

	public HandShakeResponse() : base(1048581, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "connStatus", Required = Required.Default)]
	public bool connStatus { get; set; }
}
}
