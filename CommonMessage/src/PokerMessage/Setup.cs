/*
 * Carries a recon bool and an int gameId under MessageConstants.SETUP, serialized via JavaWrapper;
 * unset, they stay false and 0.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class Setup : AbstractMessage
    {
        public Setup() : base(MessageConstants.SETUP, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "recon", Required = Required.Default)]
        public bool recon
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId
        {
            get;
            set;
        }
    }
}
