/*
 * Carries a long chip amount and a long playingPlayer id under message code 6291506, serialized
 * via JavaWrapper; both default to 0.
 */
using Newtonsoft.Json;

namespace RummyMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class ChipReturn : AbstractMessage
    {
        public ChipReturn() : base(6291506, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "chips", Required = Required.Default)]
        public long chips
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "playingPlayer", Required = Required.Default)]
        public long playingPlayer
        {
            get;
            set;
        }
    }
}
