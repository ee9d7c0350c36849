/*
 * Describes one deal with identifiers (dealId, gid, prodId), display text (header, message,
 * badgeMessage, tag, specialImage), amounts (gold, chips, price, offerPrice, extraPercentage), the
 * values autoCloser, dealExpiryTime and priority, and an isShow flag. Its dealId and gid use the
 * same keys as TargetDealRequest, and every field is serialized through JavaWrapper as an optional
 * key.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class TargetDealConfigResponse : AbstractMessage
	{
		
		public TargetDealConfigResponse() : base(MessageConstants.TARGETDEALCONFIGRESPONSE,0L,0L)
		{
		}
        
		[JsonProperty(PropertyName = "dealId", Required = Required.Default)]
        public int dealId { get; set; } 
        [JsonProperty(PropertyName = "header", Required = Required.Default)]
        public string header { get; set; } 
        [JsonProperty(PropertyName = "message", Required = Required.Default)]
        public string message { get; set; } 
        [JsonProperty(PropertyName = "gold", Required = Required.Default)]
        public long gold { get; set; } 
        [JsonProperty(PropertyName = "chips", Required = Required.Default)]
        public long chips { get; set; } 
        /// <summary>
        /// price is a float while offerPrice is an int, so the two are not interchangeable; a
        /// fractional value such as 4.99 fits only price.
        /// </summary>
        [JsonProperty(PropertyName = "price", Required = Required.Default)]
        public float price { get; set; } 
        [JsonProperty(PropertyName = "offerPrice", Required = Required.Default)]
        public int offerPrice { get; set; } 
        [JsonProperty(PropertyName = "badgeMessage", Required = Required.Default)]
        public string badgeMessage { get; set; } 
        [JsonProperty(PropertyName = "autoCloser", Required = Required.Default)]
        public int autoCloser { get; set; } 
        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public int gid { get; set; } 
        [JsonProperty(PropertyName = "isShow", Required = Required.Default)]
        public bool isShow { get; set; } 
        [JsonProperty(PropertyName = "prodId", Required = Required.Default)]
        public int prodId { get; set; } 
        /// <summary>
        /// dealExpiryTime is a long and autoCloser an int, and neither states a unit in this class,
        /// so check the producer before comparing them with clock values.
        /// </summary>
        [JsonProperty(PropertyName = "dealExpiryTime", Required = Required.Default)]
        public long dealExpiryTime { get; set; } 
        [JsonProperty(PropertyName = "extraPercentage", Required = Required.Default)]
        public float extraPercentage { get; set; } 
        [JsonProperty(PropertyName = "priority", Required = Required.Default)]
        public int priority { get; set; } 
        [JsonProperty(PropertyName = "specialImage", Required = Required.Default)]
        public string specialImage { get; set; } 
        [JsonProperty(PropertyName = "tag", Required = Required.Default)]
        public string tag { get; set; } 
	}
}
