/*
 * Holds the reply to a payment-init message under MessageConstants.PAYMENTINITRESPONSE. It returns
 * orderId alongside the chips, price and product fields. PaymentCompleteRequest carries an orderId
 * key with the same name and type.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PaymentInitResponse : AbstractMessage
    {

        public PaymentInitResponse() : base(MessageConstants.PAYMENTINITRESPONSE,0,0){
        }

        [JsonProperty(PropertyName = "orderId", Required = Required.Default)]
        public String orderId { get; set; }
        [JsonProperty(PropertyName = "chips", Required = Required.Default)]
        public Int64 chips { get; set; }
        /// <summary>
        /// price is a float, so it keeps only about seven significant decimal digits.
        /// </summary>
        [JsonProperty(PropertyName = "price", Required = Required.Default)]
        public float price { get; set; }
        [JsonProperty(PropertyName = "productId", Required = Required.Default)]
        public Int32 productId { get; set; }
        [JsonProperty(PropertyName = "partnerId", Required = Required.Default)]
        public String partnerId { get; set; }
        [JsonProperty(PropertyName = "SrProductId", Required = Required.Default)]
        public String SrProductId { get; set; }
    }
}
