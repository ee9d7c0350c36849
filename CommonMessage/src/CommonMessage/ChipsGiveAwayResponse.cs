/*
 * Returns a long chips amount and an int messageType under code 0x200085, one above
 * ChipsGiveAwayRequest.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class ChipsGiveAwayResponse : AbstractMessage{
	public ChipsGiveAwayResponse():base(0x200085, 0L, 0L){}
	[JsonProperty(PropertyName = "chips", Required = Required.Default)]//1
	public long chips{get;set;}

	[JsonProperty(PropertyName = "messageType", Required = Required.Default)]//2
	public int messageType{get;set;}
}
}
