/*
 * Returns a long advBonusAmt, an addToDisplay flag and two int ad counters, under the code one
 * above AdvVideoCompleteRequest.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AdvVideoCompleteResponse : AbstractMessage{
	public AdvVideoCompleteResponse():base(0x20009C, 0L, 0L){}
	[JsonProperty(PropertyName = "advBonusAmt", Required = Required.Default)]//1
	public long advBonusAmt{get;set;}

	[JsonProperty(PropertyName = "addToDisplay", Required = Required.Default)]//2
	public bool addToDisplay{get;set;}

	/// <summary>
	/// Nothing here keeps videoAdsCount at or below maxVideoAdsCount; the two are independent ints.
	/// </summary>
	[JsonProperty(PropertyName = "videoAdsCount", Required = Required.Default)]//3
	public int videoAdsCount{get;set;}

	[JsonProperty(PropertyName = "maxVideoAdsCount", Required = Required.Default)]//4
	public int maxVideoAdsCount{get;set;}
}
}
