/*
 * Carries an int gid, a text string and a long reward under
 * MessageConstants.SWITCHGAMEBONUSRESPONSE.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SwitchGameBonusResponse : AbstractMessage
    {
        public SwitchGameBonusResponse() : base(MessageConstants.SWITCHGAMEBONUSRESPONSE, 0, 0)
        {
        }
        
        /// <summary>
        /// gid is an int, the same type as newGid in SwitchGameHandlerRequest; text is null when it
        /// is never set.
        /// </summary>
        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public int gid { get; set; }

        [JsonProperty(PropertyName = "text", Required = Required.Default)]
        public string text { get; set; }

        [JsonProperty(PropertyName = "reward", Required = Required.Default)]
        public long reward { get; set; }
    }
}
