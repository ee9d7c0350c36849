/*
 * Holds an int gid, a text string and a long reward under
 * MessageConstants.SWITCHGAMEBONUSRESPONSE, serialized via JavaWrapper.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class SwitchGameBonusResponse : AbstractMessage
    {
        public SwitchGameBonusResponse() : base(MessageConstants.SWITCHGAMEBONUSRESPONSE, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public int gid
        {
            get;
            set;
        }

        /// <summary>
        /// Reference type with no initializer, so text is null when never set, while gid and reward
        /// default to 0.
        /// </summary>
        [JsonProperty(PropertyName = "text", Required = Required.Default)]
        public string text
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "reward", Required = Required.Default)]
        public long reward
        {
            get;
            set;
        }
    }
}
