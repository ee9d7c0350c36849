/*
 * Holds one int messageType under code 0x10000B, next to BroadcastMessage's 0x10000A.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class BroadcastCriteria : AbstractMessage{
	public BroadcastCriteria():base(0x10000B, 0L, 0L){}
	[JsonProperty(PropertyName = "messageType", Required = Required.Default)]//1
	public int messageType{get;set;}
}
}
