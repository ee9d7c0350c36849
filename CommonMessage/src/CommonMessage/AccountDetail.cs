/*
 * Groups session, account, locale, app and device data into one message with its own class ID,
 * sent and read through JavaWrapper like the other messages. Its string members and two nested
 * objects are left out of the JSON when null, while the int, double and bool members are always
 * written.
 */
using Newtonsoft.Json;

namespace CommonMessage
{
	[JsonConverter(typeof(JavaWrapper ))]
    public class AccountDetail : AbstractMessage
	{
		/// <summary>
		/// ReadJson starts from class ID 2097153 set here, before Populate applies any classID
		/// found in the incoming JSON.
		/// </summary>
		public AccountDetail() : base(2097153, 0, 0) {}
		
        [JsonProperty(PropertyName = "sessionId", Required = Required.Default)]
        public string sessionId { get; set; }
		
        [JsonProperty(PropertyName = "acqGame", Required = Required.Default)]
        public int acqGame { get; set; }
		
        [JsonProperty(PropertyName = "skinId", Required = Required.Default)]
        public int skinId { get; set; }
		
        [JsonProperty(PropertyName = "name", Required = Required.Default)]
        public string name { get; set; }
		
        [JsonProperty(PropertyName = "email", Required = Required.Default)]
        public string email { get; set; }
		
        /// <summary>
        /// A whole-number timeZone is still written with a decimal point, for example 5.0.
        /// </summary>
        [JsonProperty(PropertyName = "timeZone", Required = Required.Default)]
        public double timeZone { get; set; }
		
        [JsonProperty(PropertyName = "locale", Required = Required.Default)]
        public string locale { get; set; }
		
        [JsonProperty(PropertyName = "loginChannel", Required = Required.Default)]
        public int loginChannel { get; set; }
		
        [JsonProperty(PropertyName = "appVersion", Required = Required.Default)]
        public string appVersion { get; set; }
		
        [JsonProperty(PropertyName = "isNewSession", Required = Required.Default)]
        public bool isNewSession { get; set; }
		
        [JsonProperty(PropertyName = "installerPackage", Required = Required.Default)]
        public string installerPackage { get; set; }
		
        [JsonProperty(PropertyName = "cityName", Required = Required.Default)]
        public string cityName { get; set; }
		
        /// <summary>
        /// JToken.FromObject turns nested objects into JSON with the same serializer, so their
        /// shape depends on those types' own attributes.
        /// </summary>
        [JsonProperty(PropertyName = "deviceDetails", Required = Required.Default)]
        public DeviceDetails deviceDetails { get; set; }
		
        [JsonProperty(PropertyName = "facebookDetails", Required = Required.Default)]
        public FacebookDetails facebookDetails { get; set; }
	}
}
