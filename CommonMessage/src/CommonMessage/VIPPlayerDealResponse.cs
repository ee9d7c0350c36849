using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// Mixes 32-bit and 64-bit money fields; shopPrice and maxPurchase are 32-bit.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class VIPPlayerDealResponse : AbstractMessage
    {
        public VIPPlayerDealResponse() : base(MessageConstants.VIPPLAYERDEALRESPONSE, 0L, 0L)
        {

        }

        /// <summary>
        /// VIP ID
        /// </summary>
        [JsonProperty(PropertyName = "vipId", Required = Required.Default)]
        public int vipId { get; set; }

        /// <summary>
        /// Amount of currency for which chips were bought during the VIP Deal
        /// </summary>
        [JsonProperty(PropertyName = "purchaseAmt", Required = Required.Default)]
        public long purchaseAmt { get; set; }

        /// <summary>
        /// Total amount player has spent post activating VIP deal
        /// </summary>
        [JsonProperty(PropertyName = "totalAmt", Required = Required.Default)]
        public long totalAmt { get; set; }

        /// <summary>
        /// Chips player has bought
        /// </summary>
        [JsonProperty(PropertyName = "chips", Required = Required.Default)]
        public long chips { get; set; }

        /// <summary>
        /// Total amount player has bought post activating VIP deal
        /// </summary>
        [JsonProperty(PropertyName = "totalChips", Required = Required.Default)]
        public long totalChips { get; set; }

        /// <summary>
        /// Maximum purchase possible with VIP Deal
        /// </summary>
        [JsonProperty(PropertyName = "maxPurchase", Required = Required.Default)]
        public int maxPurchase { get; set; }
        
        /// <summary>
        /// VIP Deal expiry time stamp
        /// </summary>
        [JsonProperty(PropertyName = "vipDealExpiry", Required = Required.Default)]
        public long vipDealExpiry { get; set; }

        /// <summary>
        /// Product ID
        /// </summary>
        [JsonProperty(PropertyName = "productId", Required = Required.Default)]
        public int productId { get; set; }

        /// <summary>
        /// Price of the base pack on shop
        /// </summary>
        [JsonProperty(PropertyName = "shopPrice", Required = Required.Default)]
        public int shopPrice { get; set; }

        /// <summary>
        /// Base chips player gets on shop
        /// </summary>
        [JsonProperty(PropertyName = "shopChips", Required = Required.Default)]
        public long shopChips { get; set; }

        /// <summary>
        /// Extra chips gained post VIP deal purchase.
        /// </summary>
        [JsonProperty(PropertyName = "extraChips", Required = Required.Default)]
        public long extraChips { get; set; }
    }
}
