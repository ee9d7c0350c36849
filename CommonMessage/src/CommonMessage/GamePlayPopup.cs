/*
 * Message with code 2097323 carrying a count, two image strings and a long timeout, serialized via
 * JavaWrapper.
 */
using Newtonsoft.Json;
using UnityEngine;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GamePlayPopup : AbstractMessage
 {

	
	public GamePlayPopup() : base(2097323, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "variantInfoCount", Required = Required.Default)]
	public int variantInfoCount { get; set; }
	/// <summary>
	/// Both image strings are null on a new instance, so readers must handle a missing value.
	/// </summary>
	[JsonProperty(PropertyName = "playNowImage", Required = Required.Default)]
	public string playNowImage { get; set; }
	[JsonProperty(PropertyName = "variationImage", Required = Required.Default)]
	public string variationImage { get; set; }
	[JsonProperty(PropertyName = "timeOut", Required = Required.Default)]
	public long timeOut { get; set; }
}
}
