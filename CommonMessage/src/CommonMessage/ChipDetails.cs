/*
 * Holds an int gameId, an int cType and a long chips amount under code 0x2000BE; all three start
 * at zero.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class ChipDetails:AbstractMessage{
	public ChipDetails():base(0x2000BE, 0L, 0L){}
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]//1
	public int gameId{get;set;}

	[JsonProperty(PropertyName = "cType", Required = Required.Default)]//2
	public int cType{get;set;}

	[JsonProperty(PropertyName = "chips", Required = Required.Default)]//3
	public long chips{get;set;}
}
}
