/*
 * Defines the PAYMENTAUCTIONSHOPDETAIL message, describing one auction shop item. It holds int ids
 * and types, long chip amounts and times, double price values and a string partnerId. JavaWrapper
 * handles its JSON, and the constructor sets nothing, so unset numbers read 0 and partnerId reads
 * null.
 */
using Newtonsoft.Json;

namespace CommonMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class PaymentAuctionShopDetail: AbstractMessage
	{
		public PaymentAuctionShopDetail (): base(MessageConstants.PAYMENTAUCTIONSHOPDETAIL, 0,0)
		{}
		
        [JsonProperty(PropertyName = "chipType", Required = Required.Default)]
        public int chipType { get; set;}

        /// <summary>
        /// chips, dutchAuctionChips and compensationChips are long, so they can exceed int's
        /// 2,147,483,647 limit.
        /// </summary>
        [JsonProperty(PropertyName = "chips", Required = Required.Default)]
        public long chips { get; set;}

        /// <summary>
        /// price, exchangeRate and displayItem are doubles, which store most decimal fractions
        /// approximately, so 0.1 is held as a value very slightly different from one tenth.
        /// </summary>
        [JsonProperty(PropertyName = "price", Required = Required.Default)]
        public double price { get; set;}

        [JsonProperty(PropertyName = "productId", Required = Required.Default)]
        public int productId { get; set;}

        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set;}

        [JsonProperty(PropertyName = "paymentSkinType", Required = Required.Default)]
        public int paymentSkinType { get; set;}
		
		/// <summary>
		/// partnerId is the only reference-type field here and stays null unless it is assigned.
		/// </summary>
		[JsonProperty(PropertyName = "partnerId", Required = Required.Default)]
        public string partnerId { get; set;}
		
		[JsonProperty(PropertyName = "statusPoints", Required = Required.Default)]
        public int statusPoints { get; set;}
		
		[JsonProperty(PropertyName = "channelId", Required = Required.Default)]
        public int channelId { get; set;}
		
		/// <summary>
		/// startTime, endTime and duration are longs; the class does not check that endTime comes
		/// after startTime or that duration equals the gap between them.
		/// </summary>
		[JsonProperty(PropertyName = "startTime", Required = Required.Default)]
        public long startTime { get; set;}
		
		[JsonProperty(PropertyName = "endTime", Required = Required.Default)]
        public long endTime { get; set;}
		
		[JsonProperty(PropertyName = "dutchAuctionChips", Required = Required.Default)]
        public long dutchAuctionChips { get; set;}
		
		[JsonProperty(PropertyName = "exchangeRate", Required = Required.Default)]
        public double exchangeRate { get; set;}
		
		[JsonProperty(PropertyName = "displayItem", Required = Required.Default)]
        public double displayItem { get; set;}
		
		[JsonProperty(PropertyName = "compensationChips", Required = Required.Default)]
        public long compensationChips { get; set;}
		
		[JsonProperty(PropertyName = "duration", Required = Required.Default)]
        public long duration { get; set;}


	}
}
