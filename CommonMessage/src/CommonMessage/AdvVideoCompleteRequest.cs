/*
 * Sends one int gameId under code 0x20009B, just before AdvVideoCompleteResponse's 0x20009C.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AdvVideoCompleteRequest : AbstractMessage{
	public AdvVideoCompleteRequest():base(0x20009B, 0L, 0L){}
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]//1
	public int gameId{get;set;}
}
}
