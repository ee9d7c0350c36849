/*
 * Message with code 2097360 wrapping a list of HighPriceSku entries under the key priceDetails,
 * null until assigned.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class HighPriceSkuDetails : AbstractMessage {

	
	public HighPriceSkuDetails() : base(2097360, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "priceDetails", Required = Required.Default)]
	public List<HighPriceSku> priceDetails { get; set; }
}
}
