/*
 * Pairs an int smileId with a long player id, stored under the key smilePalyer exactly as written,
 * under MessageConstants.SMILERESPONSE.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SmileResponse : AbstractMessage
    {
        public SmileResponse() : base(MessageConstants.SMILERESPONSE, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "smileId", Required = Required.Default)]
        public int smileId { get; set; }

        [JsonProperty(PropertyName = "smilePalyer", Required = Required.Default)]
        public long smilePalyer { get; set; }
    }
}
