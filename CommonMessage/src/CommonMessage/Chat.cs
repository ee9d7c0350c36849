/*
 * Carries a long recipientId, chatText, an int messageId, a messageName and a gameId under code
 * 0x200049. ChatResponse uses the next code.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class Chat : AbstractMessage{
	public Chat():base(0x200049, 0L, 0L){}
	[JsonProperty(PropertyName = "recipientId", Required = Required.Default)]//1
	public long recipientId{get;set;}

	[JsonProperty(PropertyName = "chatText", Required = Required.Default)]//2
	public string chatText{get;set;}

	/// <summary>
	/// ChatResponse declares the same messageId and messageName keys, so the two types agree on
	/// those names.
	/// </summary>
	[JsonProperty(PropertyName = "messageId", Required = Required.Default)]//3
	public int messageId{get;set;}

	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]//4
	public int gameId{get;set;}

	[JsonProperty(PropertyName = "messageName", Required = Required.Default)]//5
	public string messageName{get;set;}
}
}
