/*
 * Requests shop contents under MessageConstants.PAYMENTSHOPREQUEST using gameId, chipType and
 * paymentSkinType. PaymentShopDetails carries the same three keys with the same Int32 types.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PaymentShopRequest : AbstractMessage
    {

        public PaymentShopRequest() : base(MessageConstants.PAYMENTSHOPREQUEST,0,0){
        }

        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public Int32 gameId { get; set; }
        [JsonProperty(PropertyName = "chipType", Required = Required.Default)]
        public Int32 chipType { get; set; }
        [JsonProperty(PropertyName = "paymentSkinType", Required = Required.Default)]
        public Int32 paymentSkinType { get; set; }
    }
}
