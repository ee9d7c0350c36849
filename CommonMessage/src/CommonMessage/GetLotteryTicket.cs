/*
 * Message with code 2097274 carrying two int ids, gid and lid, under the same keys GetLotteryCount
 * uses.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetLotteryTicket : AbstractMessage {

	
	public GetLotteryTicket() : base(2097274, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "gid", Required = Required.Default)]
	public int gid { get; set; }
	[JsonProperty(PropertyName = "lid", Required = Required.Default)]
	public int lid { get; set; }
}
}
