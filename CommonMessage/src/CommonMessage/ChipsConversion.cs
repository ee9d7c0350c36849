/*
 * Describes turning chips under one gid into resultchips under a resultgid, with multiplier and
 * exchangeRate as doubles, under code 0x2000EC.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class ChipsConversion : AbstractMessage{
	public ChipsConversion():base(0x2000EC, 0L, 0L){}
	[JsonProperty(PropertyName = "gid", Required = Required.Default)]//1
	public int gid{get;set;}

	[JsonProperty(PropertyName = "chips", Required = Required.Default)]//2
	public long chips{get;set;}

	
	/// <summary>
	/// Nothing here works out resultchips from chips, multiplier or exchangeRate; each value is
	/// stored as given.
	/// </summary>
	[JsonProperty(PropertyName = "multiplier", Required = Required.Default)]//3
	public double multiplier{get;set;}

	[JsonProperty(PropertyName = "resultgid", Required = Required.Default)]//4
	public int resultgid{get;set;}

	[JsonProperty(PropertyName = "resultchips", Required = Required.Default)]//5
	public long resultchips{get;set;}

	[JsonProperty(PropertyName = "exchangeRate", Required = Required.Default)]//6
	public double exchangeRate{get;set;}
}
}
