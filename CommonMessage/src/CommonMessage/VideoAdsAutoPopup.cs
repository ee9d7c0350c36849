using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// Unlike the other messages, this derives from AbstractPopup.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class VideoAdsAutoPopup : AbstractPopup
    {
        public VideoAdsAutoPopup() : base(MessageConstants.VIDEOADSAUTOPOPUP, 0L, 0L)
        {
        }

        /// <summary>
        /// Indicates whether popup needs to be shown or not
        /// </summary>
        [JsonProperty(PropertyName = "popUpStatus", Required = Required.Default)]
        public int popUpStatus { get; set; }

        /// <summary>
        /// Count of rewarded video ads watched
        /// </summary>
        [JsonProperty(PropertyName = "videoAdsCount", Required = Required.Default)]
        public int videoAdsCount { get; set; }

    }
}
