/*
 * Reports a bonus under code 0x20004D: a long bonusType, an int chipType with two int amounts,
 * forceToken and statusPoint, a double multiplier, and the previousChips and previousforceToken
 * values.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class BonusInfo : AbstractMessage{
	public BonusInfo():base(0x20004D, 0L, 0L){}
	[JsonProperty(PropertyName = "bonusType", Required = Required.Default)]//1
	public long bonusType{get;set;}

	[JsonProperty(PropertyName = "chipType", Required = Required.Default)]//2
	public int chipType{get;set;}

	[JsonProperty(PropertyName = "chipAmount", Required = Required.Default)]//3
	public int chipAmount{get;set;}

	[JsonProperty(PropertyName = "secChipAmount", Required = Required.Default)]//4
	public int secChipAmount{get;set;}

	[JsonProperty(PropertyName = "forceToken", Required = Required.Default)]//5
	public long forceToken{get;set;}

	[JsonProperty(PropertyName = "statusPoint", Required = Required.Default)]//6
	public long statusPoint{get;set;}

    /// <summary>
    /// multiplier here is a double, while AccountDetailResponse.rewardMultiplier is a float, so
    /// copying that float into this property widens it without loss.
    /// </summary>
    [JsonProperty(PropertyName = "multiplier", Required = Required.Default)]//7
    public double multiplier { get; set; }
	/// <summary>
	/// previousChips is a long while chipAmount is an int, so any int fits here, but a value above
	/// 2,147,483,647 cannot go back into chipAmount without a cast.
	/// </summary>
	[JsonProperty(PropertyName = "previousChips", Required = Required.Default)]//8
	public long previousChips {get;set;}
	[JsonProperty(PropertyName = "previousforceToken", Required = Required.Default)]//9
	public long previousforceToken {get;set;}

}
}
