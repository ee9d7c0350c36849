/*
 * Pairs an int smileId with a long player value under MessageConstants.SMILERESPONSE, converted
 * through JavaWrapper.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class SmileResponse : AbstractMessage
    {
        public SmileResponse() : base(MessageConstants.SMILERESPONSE, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "smileId", Required = Required.Default)]
        public int smileId
        {
            get;
            set;
        }

        /// <summary>
        /// The JSON key is exactly "smilePalyer"; renaming the property leaves it unchanged, and
        /// only editing PropertyName alters it.
        /// </summary>
        [JsonProperty(PropertyName = "smilePalyer", Required = Required.Default)]
        public long smilePalyer
        {
            get;
            set;
        }
    }
}
