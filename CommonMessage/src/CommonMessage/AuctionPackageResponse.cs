/*
 * Carries the same int packageItem as AuctionPackageRequest, under the next code, 0x2000D8.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AuctionPackageResponse : AbstractMessage{
	public AuctionPackageResponse():base(0x2000D8, 0L, 0L){}
	[JsonProperty(PropertyName = "packageItem", Required = Required.Default)]//1
	public int packageItem{get;set;}
}
}
