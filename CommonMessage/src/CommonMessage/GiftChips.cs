/*
 * Message with code 2097354 carrying chip limits, counts, a step multiplier, an amount and an
 * image string, serialized via JavaWrapper with no logic of its own.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GiftChips : AbstractMessage {

	
	public GiftChips() : base(2097354, 0L, 0L) { }
	
	/// <summary>
	/// Chip amounts are longs while the counts and stepMultiplier are ints, so only the long fields
	/// take values beyond int range.
	/// </summary>
	[JsonProperty(PropertyName = "minimumChips", Required = Required.Default)]
	public long minimumChips { get; set; }
	[JsonProperty(PropertyName = "totalChips", Required = Required.Default)]
	public long totalChips { get; set; }
	[JsonProperty(PropertyName = "sellerStatus", Required = Required.Default)]
	public bool sellerStatus { get; set; }
	[JsonProperty(PropertyName = "giftChipCnt", Required = Required.Default)]
	public int giftChipCnt { get; set; }
	[JsonProperty(PropertyName = "totalCnt", Required = Required.Default)]
	public int totalCnt { get; set; }
	[JsonProperty(PropertyName = "stepMultiplier", Required = Required.Default)]
	public int stepMultiplier { get; set; }
	[JsonProperty(PropertyName = "rndAmt", Required = Required.Default)]
	public long rndAmt { get; set; }
	/// <summary>
	/// Null until assigned.
	/// </summary>
	[JsonProperty(PropertyName = "bankInfoImg", Required = Required.Default)]
	public string bankInfoImg { get; set; }
}
}
