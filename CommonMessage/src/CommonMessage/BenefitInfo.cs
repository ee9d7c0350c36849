/*
 * Describes a benefit for a clubId with an int type, under code 0x2000B3.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class BenefitInfo : AbstractMessage{
	public BenefitInfo():base(0x2000B3, 0L, 0L){}
	[JsonProperty(PropertyName = "clubId", Required = Required.Default)]//1
	public int clubId{get;set;}

	/// <summary>
	/// multiplier, chips and hammers are strings, so this class neither parses nor range-checks
	/// them; a value of "1.5" stays text.
	/// </summary>
	[JsonProperty(PropertyName = "multiplier", Required = Required.Default)]//2
	public string multiplier{get;set;}

	[JsonProperty(PropertyName = "type", Required = Required.Default)]//3
	public int type{get;set;}

	[JsonProperty(PropertyName = "chips", Required = Required.Default)]//4
	public string chips{get;set;}
    
	[JsonProperty(PropertyName = "hammers", Required = Required.Default)]//5
	public string hammers{get;set;}
}
}
