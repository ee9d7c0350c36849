/*
 * Describes the reply to a payment-complete message as JSON-mapped properties and passes
 * MessageConstants.PAYMENTCOMPLETERESPONSE to the AbstractMessage base. Balances, flags and
 * results are separate fields, and nothing in the class ties them together, so a sender must fill
 * in each field it wants the receiver to see. The JavaWrapper converter on the class governs how
 * the object is written and read. The chipDetails list brings in the ChipDetails type for its
 * entries.
 */
using System;
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PaymentCompleteResponse : AbstractMessage
    {

        public PaymentCompleteResponse() : base(MessageConstants.PAYMENTCOMPLETERESPONSE,0,0){
        }

        [JsonProperty(PropertyName = "requestId", Required = Required.Default)]
        public String requestId { get; set; }
        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public Int32 status { get; set; }
        /// <summary>
        /// chips and offerChips are Int64, so they can hold counts above the Int32 limit of
        /// 2147483647. powerchip is an Int32 and cannot go past that limit.
        /// </summary>
        [JsonProperty(PropertyName = "chips", Required = Required.Default)]
        public Int64 chips { get; set; }
        [JsonProperty(PropertyName = "powerchip", Required = Required.Default)]
        public Int32 powerchip { get; set; }
        [JsonProperty(PropertyName = "errorCode", Required = Required.Default)]
        public Int32 errorCode { get; set; }
        [JsonProperty(PropertyName = "errorMsg", Required = Required.Default)]
        public String errorMsg { get; set; }
        /// <summary>
        /// paymentType is Int32 here but a string in PaymentCompleteRequest, so echoing the
        /// request's value back needs a conversion.
        /// </summary>
        [JsonProperty(PropertyName = "paymentType", Required = Required.Default)]
        public Int32 paymentType { get; set; }
        [JsonProperty(PropertyName = "chipType", Required = Required.Default)]
        public Int32 chipType { get; set; }
        [JsonProperty(PropertyName = "isFirstPurchase", Required = Required.Default)]
        public Boolean isFirstPurchase { get; set; }
        [JsonProperty(PropertyName = "purchaseDaySlab", Required = Required.Default)]
        public Int32 purchaseDaySlab { get; set; }
        [JsonProperty(PropertyName = "offerChips", Required = Required.Default)]
        public Int64 offerChips { get; set; }
        [JsonProperty(PropertyName = "transactionComplete", Required = Required.Default)]
        public Boolean transactionComplete { get; set; }
        [JsonProperty(PropertyName = "productId", Required = Required.Default)]
        public Int32 productId { get; set; }
        [JsonProperty(PropertyName = "price", Required = Required.Default)]
        public float price { get; set; }
        [JsonProperty(PropertyName = "isFirstTXNIn24Hrs", Required = Required.Default)]
        public Boolean isFirstTXNIn24Hrs { get; set; }
        [JsonProperty(PropertyName = "isTPurchaseMoreThan5K", Required = Required.Default)]
        public Boolean isTPurchaseMoreThan5K { get; set; }
        [JsonProperty(PropertyName = "statusPoint", Required = Required.Default)]
        public Int32 statusPoint { get; set; }
        /// <summary>
        /// On a newly constructed object, chipDetails is null rather than an empty list until a
        /// sender assigns it, so readers should check for null before iterating.
        /// </summary>
        [JsonProperty(PropertyName = "chipDetails", Required = Required.Default)]
        public List<ChipDetails> chipDetails { get; set; }
        [JsonProperty(PropertyName = "srProductId", Required = Required.Default)]
        public String srProductId { get; set; }
    }
}
