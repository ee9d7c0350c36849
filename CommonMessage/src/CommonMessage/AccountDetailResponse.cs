/*
 * Holds 23 settable values with no logic of its own: eight ints, seven longs, five flags, two
 * strings and one float, sent under code 0x200004. A new instance starts with every number at 0,
 * every flag false and both strings null.
 */
using Newtonsoft.Json;
namespace CommonMessage {
/// <summary>
/// Json.NET hands reading and writing of this whole type to JavaWrapper, so the JsonProperty keys
/// below matter only as far as that converter uses them.
/// </summary>
[JsonConverter(typeof(JavaWrapper))]
public class AccountDetailResponse : AbstractMessage{
	public AccountDetailResponse():base(0x200004, 0L, 0L){}
	/// <summary>
	/// The JSON key comes from PropertyName, not from the C# name, so renaming a property leaves
	/// the key alone, but editing PropertyName changes it.
	/// </summary>
	[JsonProperty(PropertyName = "chipsStck", Required = Required.Default)]//1
	public long chipsStck{get;set;}

	[JsonProperty(PropertyName = "level", Required = Required.Default)]//2
	public int level{get;set;}

	[JsonProperty(PropertyName = "premiumChips", Required = Required.Default)]//3
	public long premiumChips{get;set;}

	[JsonProperty(PropertyName = "timeduration", Required = Required.Default)]//4
	public long timeduration{get;set;}

	[JsonProperty(PropertyName = "bonusCount", Required = Required.Default)]//5
	public int bonusCount{get;set;}

	[JsonProperty(PropertyName = "isFirstGame", Required = Required.Default)]//6
	public bool isFirstGame{get;set;}

	[JsonProperty(PropertyName = "title", Required = Required.Default)]//7
	public string title{get;set;}

	[JsonProperty(PropertyName = "levelEndSlab", Required = Required.Default)]//8
	public int levelEndSlab{get;set;}

	/// <summary>
	/// Nothing links levelStartSlab and levelEndSlab, so these setters accept a start value above
	/// the end value.
	/// </summary>
	[JsonProperty(PropertyName = "levelStartSlab", Required = Required.Default)]//9
	public int levelStartSlab{get;set;}

	[JsonProperty(PropertyName = "noOfGamePlayed", Required = Required.Default)]//10
	public int noOfGamePlayed{get;set;}

	[JsonProperty(PropertyName = "nextTitle", Required = Required.Default)]//11
	public string nextTitle{get;set;}

	[JsonProperty(PropertyName = "rewardPoints", Required = Required.Default)]//12
	public long rewardPoints{get;set;}

	[JsonProperty(PropertyName = "premiumEnabled", Required = Required.Default)]//13
	public bool premiumEnabled{get;set;}

	[JsonProperty(PropertyName = "timeCards", Required = Required.Default)]//14
	public int timeCards{get;set;}

	/// <summary>
	/// A float keeps about seven significant digits, so a multiplier of 1.1 is stored as roughly
	/// 1.10000002.
	/// </summary>
	[JsonProperty(PropertyName = "rewardMultiplier", Required = Required.Default)]//15
	public float rewardMultiplier{get;set;}

	[JsonProperty(PropertyName = "rewardMeterExpiry", Required = Required.Default)]//16
	public long rewardMeterExpiry{get;set;}

	[JsonProperty(PropertyName = "dayReturnCount", Required = Required.Default)]//17
	public int dayReturnCount{get;set;}

	[JsonProperty(PropertyName = "isGamesPlayed", Required = Required.Default)]//18
	public bool isGamesPlayed{get;set;}

	[JsonProperty(PropertyName = "premiumNoLimitEnabled", Required = Required.Default)]//19
	public bool premiumNoLimitEnabled{get;set;}

	[JsonProperty(PropertyName = "tutorialEnabled", Required = Required.Default)]//20
	public bool tutorialEnabled{get;set;}

	/// <summary>
	/// goldBal and the other long amounts reach 9,223,372,036,854,775,807, while int counters such
	/// as noLimitGameCount stop at 2,147,483,647.
	/// </summary>
	[JsonProperty(PropertyName = "goldBal", Required = Required.Default)]//21
	public long goldBal{get;set;}
    
	[JsonProperty(PropertyName = "forceToken", Required = Required.Default)]//22
	public long forceToken{get;set;}
    
	[JsonProperty(PropertyName = "noLimitGameCount", Required = Required.Default)]//23
	public int noLimitGameCount{get;set;}
    
}
}
