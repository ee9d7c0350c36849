/*
 * Holds the values sent to start a payment, under message kind
 * MessageConstants.PAYMENTINITREQUEST. It is a plain property bag, and the JavaWrapper converter
 * handles its serialization.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PaymentInitRequest : AbstractMessage
    {

        public PaymentInitRequest() : base(MessageConstants.PAYMENTINITREQUEST,0,0){
        }

        [JsonProperty(PropertyName = "productId", Required = Required.Default)]
        public Int32 productId { get; set; }
        /// <summary>
        /// The key is SrProductId with a capital S, which matches PaymentInitResponse but not the
        /// srProductId key in the payment-complete messages.
        /// </summary>
        [JsonProperty(PropertyName = "SrProductId", Required = Required.Default)]
        public String SrProductId { get; set; }
        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public Int32 gid { get; set; }
        [JsonProperty(PropertyName = "chipType", Required = Required.Default)]
        public Int32 chipType { get; set; }
        [JsonProperty(PropertyName = "price", Required = Required.Default)]
        public float price { get; set; }
        [JsonProperty(PropertyName = "chips", Required = Required.Default)]
        public Int64 chips { get; set; }
    }
}
