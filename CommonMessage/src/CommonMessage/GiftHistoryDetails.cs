/*
 * Message with code 2097356 describing one history entry; GiftHistoryRes holds a list of these, so
 * it also serves as a list element.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GiftHistoryDetails : AbstractMessage {

	
	public GiftHistoryDetails() : base(2097356, 0L, 0L) { }
	
	/// <summary>
	/// Kept as a string, not parsed into a date.
	/// </summary>
	[JsonProperty(PropertyName = "expiry", Required = Required.Default)]
	public string expiry { get; set; }
	[JsonProperty(PropertyName = "name", Required = Required.Default)]
	public string name { get; set; }
	[JsonProperty(PropertyName = "chips", Required = Required.Default)]
	public long chips { get; set; }
	[JsonProperty(PropertyName = "status", Required = Required.Default)]
	public int status { get; set; }
	[JsonProperty(PropertyName = "couponCode", Required = Required.Default)]
	public string couponCode { get; set; }
	[JsonProperty(PropertyName = "message", Required = Required.Default)]
	public string message { get; set; }
}
}
