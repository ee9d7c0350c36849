/*
 * Message with code 2097277 whose only payload is the int gid, zero until set.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetLotteryPopup : AbstractMessage {

	
	public GetLotteryPopup() : base(2097277, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "gid", Required = Required.Default)]
	public int gid { get; set; }
}
}
