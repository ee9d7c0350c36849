/*
 * Carries a long fbUid, two int chip amounts and a name under code 0x200027.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class BonusDetails : AbstractMessage{
	public BonusDetails():base(0x200027, 0L, 0L){}
	[JsonProperty(PropertyName = "fbUid", Required = Required.Default)]//1
	public long fbUid{get;set;}

	/// <summary>
	/// chips and pchips are ints, capped at 2,147,483,647, unlike the long chip amounts in other
	/// messages.
	/// </summary>
	[JsonProperty(PropertyName = "chips", Required = Required.Default)]//2
	public int chips{get;set;}

	[JsonProperty(PropertyName = "pchips", Required = Required.Default)]//3
	public int pchips{get;set;}

	[JsonProperty(PropertyName = "name", Required = Required.Default)]//4
	public string name{get;set;}
}
}
