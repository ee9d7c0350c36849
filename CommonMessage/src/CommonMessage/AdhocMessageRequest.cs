/*
 * Sends one int gid under code 0x200086, one below AdhocMessageResponse's 0x200087.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AdhocMessageRequest : AbstractMessage{
	public AdhocMessageRequest():base(0x200086, 0L, 0L){}
	[JsonProperty(PropertyName = "gid", Required = Required.Default)]//1
	public int gid{get;set;}
}
}
