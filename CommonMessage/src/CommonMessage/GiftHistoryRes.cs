/*
 * Message with code 2097357 carrying a list of GiftHistoryDetails under the key giftHistory, null
 * until assigned.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GiftHistoryRes : AbstractMessage {

	
	public GiftHistoryRes() : base(2097357, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "giftHistory", Required = Required.Default)]
	public List<GiftHistoryDetails> giftHistory { get; set; }
}
}
