/*
 * Describes one shop entry, and PaymentShopResponse holds a list of these in shopDetails. The type
 * still derives from AbstractMessage and passes its own MessageConstants.PAYMENTSHOPDETAILS, so
 * each list entry carries base message state of its own. Because the JavaWrapper converter is
 * attached to the class, Newtonsoft also uses it for each nested entry.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PaymentShopDetails : AbstractMessage
    {

        public PaymentShopDetails() : base(MessageConstants.PAYMENTSHOPDETAILS,0,0){
        }

        [JsonProperty(PropertyName = "chipType", Required = Required.Default)]
        public Int32 chipType { get; set; }
        [JsonProperty(PropertyName = "chips", Required = Required.Default)]
        public Int64 chips { get; set; }
        /// <summary>
        /// price is a float but offerPrice is a double, so comparing or subtracting the two mixes
        /// precisions. For example, a float price of 0.1 widens to 0.100000001490116 as a double
        /// and will not equal a double 0.1.
        /// </summary>
        [JsonProperty(PropertyName = "price", Required = Required.Default)]
        public float price { get; set; }
        [JsonProperty(PropertyName = "offerType", Required = Required.Default)]
        public Int32 offerType { get; set; }
        [JsonProperty(PropertyName = "offerPrice", Required = Required.Default)]
        public double offerPrice { get; set; }
        [JsonProperty(PropertyName = "productId", Required = Required.Default)]
        public Int32 productId { get; set; }
        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public Int32 gameId { get; set; }
        [JsonProperty(PropertyName = "paymentSkinType", Required = Required.Default)]
        public Int32 paymentSkinType { get; set; }
        [JsonProperty(PropertyName = "discount", Required = Required.Default)]
        public Int32 discount { get; set; }
        [JsonProperty(PropertyName = "partnerId", Required = Required.Default)]
        public String partnerId { get; set; }
        [JsonProperty(PropertyName = "statusPoints", Required = Required.Default)]
        public Int32 statusPoints { get; set; }
        [JsonProperty(PropertyName = "comboPack", Required = Required.Default)]
        public Boolean comboPack { get; set; }
        [JsonProperty(PropertyName = "tabId", Required = Required.Default)]
        public Int32 tabId { get; set; }
    }
}
