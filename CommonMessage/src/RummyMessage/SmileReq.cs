/*
 * Carries one int smileId under MessageConstants.SMILEREQ; SmileResponse repeats that id alongside
 * a player id.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SmileReq : AbstractMessage
    {
        public SmileReq() : base(MessageConstants.SMILEREQ, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "smileId", Required = Required.Default)]
        public int smileId { get; set; }
    }
}
