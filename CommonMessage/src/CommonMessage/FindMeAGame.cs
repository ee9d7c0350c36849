/*
 * Message built on AbstractMessage and routed through the JavaWrapper converter; the constructor
 * fixes code 3145729, and the properties mix ints, bools and one long, all zero or false on a new
 * instance.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class FindMeAGame : AbstractMessage {

	
	public FindMeAGame() : base(3145729, 0L, 0L) { }
	
	/// <summary>
	/// PropertyName pins each JSON key to the exact spelling shown, so renaming a C# property here
	/// does not change the key that Newtonsoft's contract writes.
	/// </summary>
	[JsonProperty(PropertyName = "templateID", Required = Required.Default)]
	public int templateID { get; set; }
	[JsonProperty(PropertyName = "fixedLimit", Required = Required.Default)]
	public bool fixedLimit { get; set; }
	[JsonProperty(PropertyName = "chipsBal", Required = Required.Default)]
	public long chipsBal { get; set; }
	[JsonProperty(PropertyName = "isRealPlayer", Required = Required.Default)]
	public bool isRealPlayer { get; set; }
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId { get; set; }
	[JsonProperty(PropertyName = "isPremium", Required = Required.Default)]
	public bool isPremium { get; set; }
	[JsonProperty(PropertyName = "bonusId", Required = Required.Default)]
	public int bonusId { get; set; }
	[JsonProperty(PropertyName = "isMegaBonus", Required = Required.Default)]
	public bool isMegaBonus { get; set; }
}
}
