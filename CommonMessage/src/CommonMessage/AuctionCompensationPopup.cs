/*
 * Describes one compensation case under code 0x2000D5: an auctionId, two product ids,
 * auctionChips, compensationChips, and two prices held as doubles.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AuctionCompensationPopup : AbstractMessage{
	public AuctionCompensationPopup():base(0x2000D5, 0L, 0L){}
	[JsonProperty(PropertyName = "auctionId", Required = Required.Default)]//1
	public int auctionId{get;set;}

	[JsonProperty(PropertyName = "auctionChips", Required = Required.Default)]//2
	public long auctionChips{get;set;}

	/// <summary>
	/// price and lastPriceSold are doubles, so decimal amounts are binary approximations; for
	/// example, 0.1 + 0.2 gives 0.30000000000000004, and an == comparison can fail.
	/// </summary>
	[JsonProperty(PropertyName = "price", Required = Required.Default)]//3
	public double price{get;set;}

	[JsonProperty(PropertyName = "lastPriceSold", Required = Required.Default)]//4
	public double lastPriceSold{get;set;}

	[JsonProperty(PropertyName = "compensationChips", Required = Required.Default)]//5
	public long compensationChips{get;set;}
	
	[JsonProperty(PropertyName = "productId", Required = Required.Default)]//6
	public int productId{get;set;}
    
	[JsonProperty(PropertyName = "lastproductId", Required = Required.Default)]//7
	public int lastproductId{get;set;}
}
}
