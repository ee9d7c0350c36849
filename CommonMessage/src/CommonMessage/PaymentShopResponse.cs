/*
 * Returns the shop under MessageConstants.PAYMENTSHOPRESPONSE as a list of PaymentShopDetails plus
 * a status code. On a new object the list is null until assigned, which is a different state from
 * an empty list.
 */
using System;
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PaymentShopResponse : AbstractMessage
    {

        public PaymentShopResponse() : base(MessageConstants.PAYMENTSHOPRESPONSE,0,0){
        }

        [JsonProperty(PropertyName = "shopDetails", Required = Required.Default)]
        public List<PaymentShopDetails> shopDetails { get; set; }
        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public Int32 status { get; set; }
    }
}
