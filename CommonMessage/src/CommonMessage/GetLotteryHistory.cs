/*
 * Message with code 2097271 carrying an int gid and a bool that is false on a new instance.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetLotteryHistory : AbstractMessage {

	
	public GetLotteryHistory() : base(2097271, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "gid", Required = Required.Default)]
	public int gid { get; set; }
	[JsonProperty(PropertyName = "lotteryWinner", Required = Required.Default)]
	public bool lotteryWinner { get; set; }
}
}
