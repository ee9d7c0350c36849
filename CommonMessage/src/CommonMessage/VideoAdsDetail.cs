/*
 * Reports how many rewarded video ads were watched and the maximum allowed, as two 32-bit counts.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// Both counts default to zero when absent.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class VideoAdsDetail : AbstractMessage
    {
        public VideoAdsDetail() : base(MessageConstants.VIDEOADSDETAIL, 0L, 0L)
        {
        }

        [JsonProperty(PropertyName = "videoAdsCount", Required = Required.Default)]
        public int videoAdsCount { get; set; }

        /// <summary>
        /// Nothing here keeps videoAdsCount at or below this maximum, so compare the two where they
        /// are read.
        /// </summary>
        [JsonProperty(PropertyName = "maxVideoAdsCount", Required = Required.Default)]
        public int maxVideoAdsCount { get; set; }
    }
}
