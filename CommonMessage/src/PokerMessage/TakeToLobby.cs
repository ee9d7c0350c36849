/*
 * Carries a long gplayerID, an int type code and a bootout bool under MessageConstants.TAKETOLOBBY
 * via the JavaWrapper converter; all three default to 0 or false when unset.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class TakeToLobby : AbstractMessage
    {
        public TakeToLobby() : base(MessageConstants.TAKETOLOBBY, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "gplayerID", Required = Required.Default)]
        public long gplayerID
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "type", Required = Required.Default)]
        public int type
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "bootout", Required = Required.Default)]
        public bool bootout
        {
            get;
            set;
        }
    }
}
