/*
 * Defines four JSON messages for a mobile-number verification exchange, each serialized through
 * the JavaWrapper converter. Each constructor passes its own MessageConstants code and two zeros
 * to the AbstractMessage base. The popup and OTP config carry display text, the request carries
 * the user's number, consent and code, and the response reports eligibility and a bonus amount.
 * Every property uses Required.Default, so a missing key leaves the property at its default.
 */
using Newtonsoft.Json;
namespace CommonMessage{
    [JsonConverter(typeof(JavaWrapper))]
    public class MobileVerificationPopup : AbstractMessage{
        public MobileVerificationPopup () :base(MessageConstants.MOBILEVERIFICATIONPOPUP,0,0)
        {

        }
        // 2097424
        [JsonProperty(PropertyName="title", Required=Required.Default)]
        public string title{get;set;}
        [JsonProperty(PropertyName="buttonText", Required=Required.Default)]
        public string buttonText{get;set;}
        [JsonProperty(PropertyName="image", Required=Required.Default)]
        public string image{get;set;}
        [JsonProperty(PropertyName="consentCheckboxText", Required=Required.Default)]
        public string consentCheckboxText{get;set;}
        [JsonProperty(PropertyName="TermsAndConditionsURL", Required=Required.Default)]
        public string TermsAndConditionsURL{get;set;}
        [JsonProperty(PropertyName="actionType", Required=Required.Default)]
        public int actionType{get;set;}
        [JsonProperty(PropertyName="bonusAmt", Required=Required.Default)]
        public long bonusAmt{get;set;}
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class MobileVerificationRequest : AbstractMessage{
        public MobileVerificationRequest () :base(MessageConstants.MOBILEVERIFICATIONREQUEST,0,0)
        {

        }
        /// <summary>
        /// Stored as a long, so leading zeros and any plus sign are lost; for example, 0712345678
        /// is carried as 712345678.
        /// </summary>
        [JsonProperty(PropertyName="phoneNumber", Required=Required.Default)]
        public long phoneNumber{get;set;}
        [JsonProperty(PropertyName="checkBoxStatus", Required=Required.Default)]
        public bool checkBoxStatus{get;set;}
        /// <summary>
        /// Held as an int, so a code with leading zeros loses them; for example, 0123 is sent as
        /// 123.
        /// </summary>
        [JsonProperty(PropertyName="oneTimePassword", Required=Required.Default)]
        public int oneTimePassword{get;set;}
        [JsonProperty(PropertyName="verificationType", Required=Required.Default)]
        public int verificationType{get;set;}
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class MobileVerificationResponse : AbstractMessage{
        public MobileVerificationResponse () :base(MessageConstants.MOBILEVERIFICATIONRESPONSE,0,0)
        {

        }
        // 2097426
        [JsonProperty(PropertyName="eligibilityStatus", Required=Required.Default)]
        public bool eligibilityStatus{get;set;}        

        /// <summary>
        /// Uses the same bonusAmt key and long type as the popup message.
        /// </summary>
        [JsonProperty(PropertyName="bonusAmt", Required=Required.Default)]
        public long bonusAmt{get;set;}
    }
    [JsonConverter(typeof(JavaWrapper))]
    public class MobileVerificationOTPConfig : AbstractMessage{
        public MobileVerificationOTPConfig () :base(MessageConstants.MOBILEVERIFICATIONOTPCONFIG,0,0)
        {

        }
        // 2097427
        [JsonProperty(PropertyName="title", Required=Required.Default)]
        public string title{get;set;}
        [JsonProperty(PropertyName="label", Required=Required.Default)]
        public string label{get;set;}
        [JsonProperty(PropertyName="resendText", Required=Required.Default)]
        public string resendText{get;set;}
        [JsonProperty(PropertyName="ctaText", Required=Required.Default)]
        public string ctaText{get;set;}
    }
}
