/*
 * Sends an int gid and an int messageType under code 0x200084; ChipsGiveAwayResponse uses the same
 * messageType key under 0x200085.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class ChipsGiveAwayRequest : AbstractMessage{
	public ChipsGiveAwayRequest():base(0x200084, 0L, 0L){}
	[JsonProperty(PropertyName = "gid", Required = Required.Default)]//1
	public int gid{get;set;}

	[JsonProperty(PropertyName = "messageType", Required = Required.Default)]//2
	public int messageType{get;set;}
}
}
