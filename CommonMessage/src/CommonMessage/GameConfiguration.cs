/*
 * Message with code 2097337 carrying two long timeout values, stored with no units or bounds
 * checks, so their scale is set by whoever fills them.
 */
using Newtonsoft.Json;
using UnityEngine;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GameConfiguration : AbstractMessage
 {

	
	public GameConfiguration() : base(2097337, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "setCardsTimeout", Required = Required.Default)]
	public long setCardsTimeout { get; set; }
	[JsonProperty(PropertyName = "setCardsForcedTimeout", Required = Required.Default)]
	public long setCardsForcedTimeout { get; set; }
}
}
