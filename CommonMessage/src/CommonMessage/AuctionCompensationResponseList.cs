/*
 * Batches AuctionCompensationResponse items in one list under code 0x2000DE. The list starts null,
 * so it must be assigned before items are added.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AuctionCompensationResponseList : AbstractMessage{
	public AuctionCompensationResponseList():base(0x2000DE, 0L, 0L){}
	[JsonProperty(PropertyName = "auctionCompensationList", Required = Required.Default)]
//1
	public List<AuctionCompensationResponse> auctionCompensationList{get;set;}
}
}
