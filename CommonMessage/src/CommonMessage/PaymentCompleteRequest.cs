/*
 * Holds the fields of a payment-complete message as JSON-mapped properties and passes
 * MessageConstants.PAYMENTCOMPLETEREQUEST to the AbstractMessage base constructor. The JavaWrapper
 * converter named on the class handles reading and writing the whole type, so each JsonProperty
 * attribute supplies its key name only as far as that converter, or a default Newtonsoft contract,
 * reads it. Every property uses Required.Default, so none is marked required. The class has no
 * logic of its own, so any value checks fall to the code that builds or reads it.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PaymentCompleteRequest : AbstractMessage
    {

        /// <summary>
        /// The constant selects the message kind for the base class, and the two trailing zeros are
        /// passed unchanged. The constructor is public and parameterless, which is what
        /// Newtonsoft's default object creation needs.
        /// </summary>
        public PaymentCompleteRequest() : base(MessageConstants.PAYMENTCOMPLETEREQUEST,0,0){
        }

        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public Int32 status { get; set; }
        [JsonProperty(PropertyName = "errorCode", Required = Required.Default)]
        public Int32 errorCode { get; set; }
        [JsonProperty(PropertyName = "orderId", Required = Required.Default)]
        public String orderId { get; set; }
        [JsonProperty(PropertyName = "payload", Required = Required.Default)]
        public String payload { get; set; }
        [JsonProperty(PropertyName = "signature", Required = Required.Default)]
        public String signature { get; set; } 
        [JsonProperty(PropertyName = "productId", Required = Required.Default)]
        public Int32 productId { get; set; }
        /// <summary>
        /// paymentType is a string here, but PaymentCompleteResponse declares the same key as
        /// Int32, so passing the value from one message to the other needs a conversion.
        /// </summary>
        [JsonProperty(PropertyName = "paymentType", Required = Required.Default)]
        public String paymentType { get; set; }
        [JsonProperty(PropertyName = "paymentSkinType", Required = Required.Default)]
        public Int32 paymentSkinType { get; set; }
        [JsonProperty(PropertyName = "transactionId", Required = Required.Default)]
        public String transactionId { get; set; }
        [JsonProperty(PropertyName = "errMsg", Required = Required.Default)]
        public String errMsg { get; set; }
        /// <summary>
        /// price is a single-precision float, so amounts with many digits lose precision:
        /// 1234567.89, for example, is stored as 1234567.875.
        /// </summary>
        [JsonProperty(PropertyName = "price", Required = Required.Default)]
        public float price { get; set; }
        [JsonProperty(PropertyName = "currency", Required = Required.Default)]
        public String currency { get; set; }
        [JsonProperty(PropertyName = "SRsignature", Required = Required.Default)]
        public String SRsignature { get; set; }
        [JsonProperty(PropertyName = "SRsignData", Required = Required.Default)]
        public String SRsignData { get; set; }
        [JsonProperty(PropertyName = "signedWall", Required = Required.Default)]
        public String signedWall { get; set; }
        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public Int32 gid { get; set; }
        [JsonProperty(PropertyName = "chipType", Required = Required.Default)]
        public Int32 chipType { get; set; }
        /// <summary>
        /// This key is spelled srProductId with a lower-case s, while the payment-init messages use
        /// SrProductId, so code that copies values by key name has to use each message's spelling.
        /// </summary>
        [JsonProperty(PropertyName = "srProductId", Required = Required.Default)]
        public String srProductId { get; set; }
        [JsonProperty(PropertyName = "dealType", Required = Required.Default)]
        public Int32 dealType { get; set; }
    }
}
