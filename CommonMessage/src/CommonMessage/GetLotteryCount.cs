/*
 * Message with code 2097269 holding two int ids and a string, serialized through JavaWrapper.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetLotteryCount : AbstractMessage {

	
	public GetLotteryCount() : base(2097269, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "gid", Required = Required.Default)]
	public int gid { get; set; }
	[JsonProperty(PropertyName = "lid", Required = Required.Default)]
	public int lid { get; set; }
	/// <summary>
	/// Held as text rather than a number, so leading zeros or letters survive; null until set.
	/// </summary>
	[JsonProperty(PropertyName = "lotterNo", Required = Required.Default)]
	public string lotterNo { get; set; }
}
}
