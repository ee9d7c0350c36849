/*
 * Sends the client's session, device, network, location and app details in one request under the
 * UCMAINLOBBYREQUEST code. Every property uses Required.Default and the constructor sets none of
 * them. The receiver must therefore handle strings left null, ints and doubles left at 0, and the
 * bool left false.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class UCMainLobbyRequest : AbstractMessage
    {
        public UCMainLobbyRequest() : base(MessageConstants.UCMAINLOBBYREQUEST, 0L, 0L)
        {
        }
        /// <summary>
        /// sessionId pairs with isNewSession below, which is false unless set.
        /// </summary>
        [JsonProperty(PropertyName = "sessionId", Required = Required.Default)]
        public string sessionId { get; set; }

        /// <summary>
        /// A plain string, null when not supplied.
        /// </summary>
        [JsonProperty(PropertyName = "googleAdsId", Required = Required.Default)]
        public string googleAdsId { get; set; }

        [JsonProperty(PropertyName = "isNewSession", Required = Required.Default)]
        public bool isNewSession { get; set; }

        [JsonProperty(PropertyName = "installerPackage", Required = Required.Default)]
        public string installerPackage { get; set; }

        [JsonProperty(PropertyName = "cityName", Required = Required.Default)]
        public string cityName { get; set; }

        [JsonProperty(PropertyName = "deviceMake", Required = Required.Default)]
        public string deviceMake { get; set; }

        [JsonProperty(PropertyName = "deviceModel", Required = Required.Default)]
        public string deviceModel { get; set; }

        [JsonProperty(PropertyName = "platForm", Required = Required.Default)]
        public string platForm { get; set; }

        /// <summary>
        /// version and appVersion are separate strings, and this class sets no rule tying one to
        /// the other.
        /// </summary>
        [JsonProperty(PropertyName = "version", Required = Required.Default)]
        public string version { get; set; }

        [JsonProperty(PropertyName = "resolution", Required = Required.Default)]
        public string resolution { get; set; }

        /// <summary>
        /// connectionType and operatorName are free-form strings. No set of allowed values is
        /// enforced here.
        /// </summary>
        [JsonProperty(PropertyName = "connectionType", Required = Required.Default)]
        public string connectionType { get; set; }

        [JsonProperty(PropertyName = "operatorName", Required = Required.Default)]
        public string operatorName { get; set; }

        /// <summary>
        /// latitude and longitude are doubles defaulting to 0.0, which is itself a valid
        /// coordinate. An unset pair therefore reads as the point 0,0.
        /// </summary>
        [JsonProperty(PropertyName = "latitude", Required = Required.Default)]
        public double latitude { get; set; }

        [JsonProperty(PropertyName = "longitude", Required = Required.Default)]
        public double longitude { get; set; }

        [JsonProperty(PropertyName = "appVersion", Required = Required.Default)]
        public string appVersion { get; set; }

        /// <summary>
        /// An int, the same type as the gid on VerifyCode.
        /// </summary>
        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public int gid { get; set; }

    }
}
