/*
 * Returns a chat entry under code 0x20004A: a long chatPalyer id, the text, and the messageId and
 * messageName keys that Chat also uses.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class ChatResponse : AbstractMessage{
	public ChatResponse():base(0x20004A, 0L, 0L){}
	/// <summary>
	/// The key chatPalyer must keep exactly this spelling for JSON that uses it to map onto this
	/// property.
	/// </summary>
	[JsonProperty(PropertyName = "chatPalyer", Required = Required.Default)]//1
	public long chatPalyer{get;set;}

	[JsonProperty(PropertyName = "chatText", Required = Required.Default)]//2
	public string chatText{get;set;}

	[JsonProperty(PropertyName = "messageId", Required = Required.Default)]//3
	public int messageId{get;set;}

	[JsonProperty(PropertyName = "messageName", Required = Required.Default)]//4
	public string messageName{get;set;}
}
}
