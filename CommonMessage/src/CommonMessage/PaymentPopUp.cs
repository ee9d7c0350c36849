/*
 * Carries a payment pop-up message under MessageConstants.PAYMENTPOPUP, with serialization handled
 * by the JavaWrapper converter.
 */
using System;
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PaymentPopUp : AbstractMessage
    {

        public PaymentPopUp() : base(MessageConstants.PAYMENTPOPUP,0,0){
        }

        [JsonProperty(PropertyName = "type", Required = Required.Default)]
        public Int32 type { get; set; }
        /// <summary>
        /// chips is Int32 here, which caps it at 2147483647, while chipsPick holds Int64 values. A
        /// chipsPick entry above that cap cannot be copied into chips without overflow.
        /// </summary>
        [JsonProperty(PropertyName = "chips", Required = Required.Default)]
        public Int32 chips { get; set; }
        [JsonProperty(PropertyName = "powerChips", Required = Required.Default)]
        public Int32 powerChips { get; set; }
        [JsonProperty(PropertyName = "chipsPick", Required = Required.Default)]
        public List<Int64> chipsPick { get; set; }
        [JsonProperty(PropertyName = "paymentStatus", Required = Required.Default)]
        public Int32 paymentStatus { get; set; }
    }
}
