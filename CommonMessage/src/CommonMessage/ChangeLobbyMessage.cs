/*
 * Holds an int gid and a newDevice flag under code 0x2000F3; newDevice reads false unless it is
 * set.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class ChangeLobbyMessage : AbstractMessage{
	public ChangeLobbyMessage():base(0x2000F3, 0L, 0L){}
	[JsonProperty(PropertyName = "gid", Required = Required.Default)]//1
	public int gid{get;set;}

	[JsonProperty(PropertyName = "newDevice", Required = Required.Default)]//2
	public bool newDevice{get;set;}
}
}
