/*
 * Message class holding a set of token and chip counters, serialized through JavaWrapper with base
 * code 2097309; it computes and checks nothing, and the values are only stored.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class ForceTokenDetails : AbstractMessage {

	
	public ForceTokenDetails() : base(2097309, 0L, 0L) { }
	
	/// <summary>
	/// chips, token, totaltoken and totalplayer are longs; the remaining counters are ints and so
	/// are limited to int range.
	/// </summary>
	[JsonProperty(PropertyName = "chips", Required = Required.Default)]
	public long chips { get; set; }
	[JsonProperty(PropertyName = "token", Required = Required.Default)]
	public long token { get; set; }
	[JsonProperty(PropertyName = "maxTimesTokenUsed", Required = Required.Default)]
	public int maxTimesTokenUsed { get; set; }
	[JsonProperty(PropertyName = "forceTokenUsed", Required = Required.Default)]
	public int forceTokenUsed { get; set; }
	[JsonProperty(PropertyName = "totaltoken", Required = Required.Default)]
	public long totaltoken { get; set; }
	[JsonProperty(PropertyName = "totalplayer", Required = Required.Default)]
	public long totalplayer { get; set; }
	[JsonProperty(PropertyName = "wantforcetokentype", Required = Required.Default)]
	public int wantforcetokentype { get; set; }
	/// <summary>
	/// Keys keep the exact casing shown, such as totaltoken and forceCardpopupcount.
	/// </summary>
	[JsonProperty(PropertyName = "forceCardpopupcount", Required = Required.Default)]
	public int forceCardpopupcount { get; set; }
	[JsonProperty(PropertyName = "forceTokensRunningLow", Required = Required.Default)]
	public int forceTokensRunningLow { get; set; }
}
}
