/*
 * Holds two independent flags, autoRefill and isRebuy, under code 0x20008E; both read false until
 * set.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AutoRefill : AbstractMessage{
	public AutoRefill():base(0x20008E, 0L, 0L){}
	[JsonProperty(PropertyName = "autoRefill", Required = Required.Default)]//1
	public bool autoRefill{get;set;}

	[JsonProperty(PropertyName = "isRebuy", Required = Required.Default)]//2
	public bool isRebuy{get;set;}
}
}
