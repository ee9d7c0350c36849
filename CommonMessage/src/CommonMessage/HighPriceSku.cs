/*
 * Message with code 2097359 describing one price entry; HighPriceSkuDetails lists these, and the
 * class stores amounts, ids, timers and a price without computing any of them.
 */
using UnityEngine;
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class HighPriceSku : AbstractMessage {

	
	public HighPriceSku() : base(2097359, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "purchasedAmt", Required = Required.Default)]
	public long purchasedAmt { get; set; }
	[JsonProperty(PropertyName = "remainingAmt", Required = Required.Default)]
	public long remainingAmt { get; set; }
	/// <summary>
	/// The key SkuId starts with a capital, unlike parentSkuId; PropertyName keeps that casing.
	/// </summary>
	[JsonProperty(PropertyName = "SkuId", Required = Required.Default)]
	public int SkuId { get; set; }
	/// <summary>
	/// price is the only float, so it carries single-precision rounding; the amounts and timers are
	/// longs and the ids are ints.
	/// </summary>
	[JsonProperty(PropertyName = "price", Required = Required.Default)]
	public float price { get; set; }
	[JsonProperty(PropertyName = "timer", Required = Required.Default)]
	public long timer { get; set; }
	[JsonProperty(PropertyName = "overAllTime", Required = Required.Default)]
	public long overAllTime { get; set; }
	[JsonProperty(PropertyName = "maxGooglePurchaseAmout", Required = Required.Default)]
	public long maxGooglePurchaseAmout { get; set; }
	[JsonProperty(PropertyName = "chipQuantity", Required = Required.Default)]
	public long chipQuantity { get; set; }
	[JsonProperty(PropertyName = "parentSkuId", Required = Required.Default)]
	public int parentSkuId { get; set; }
	[JsonProperty(PropertyName = "nextSlabAmt", Required = Required.Default)]
	public long nextSlabAmt { get; set; }
}
}
