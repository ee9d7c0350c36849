/*
 * Sends an int auctionId and a long playerId under code 0x2000D9, one below
 * AuctionCompensationResponse's 0x2000DA.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AuctionCompensationRequest : AbstractMessage{
	public AuctionCompensationRequest():base(0x2000D9, 0L, 0L){}
	[JsonProperty(PropertyName = "auctionId", Required = Required.Default)]//1
	public int auctionId{get;set;}

	[JsonProperty(PropertyName = "playerId", Required = Required.Default)]//2
	public long playerId{get;set;}
}
}
