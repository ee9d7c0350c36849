/*
 * Sends one int packageItem under code 0x2000D7; AuctionPackageResponse has the same single field
 * under 0x2000D8.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AuctionPackageRequest : AbstractMessage{
	public AuctionPackageRequest():base(0x2000D7, 0L, 0L){}
	[JsonProperty(PropertyName = "packageItem", Required = Required.Default)]//1
	public int packageItem{get;set;}
}
}
