/*
 * Reports compensationChips for one auctionId and productId under code 0x2000DA. Instances also
 * serve as the elements of AuctionCompensationResponseList.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AuctionCompensationResponse : AbstractMessage{
	public AuctionCompensationResponse():base(0x2000DA, 0L, 0L){}
	[JsonProperty(PropertyName = "auctionId", Required = Required.Default)]//1
	public int auctionId{get;set;}

	[JsonProperty(PropertyName = "productId", Required = Required.Default)]//2
	public int productId{get;set;}

	[JsonProperty(PropertyName = "compensationChips", Required = Required.Default)]//3
	public long compensationChips{get;set;}
}
}
