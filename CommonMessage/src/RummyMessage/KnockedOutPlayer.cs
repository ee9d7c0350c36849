/*
 * Pairs an int rank with a long player id under code 6291509 (KNOCKEDOUTPLAYER).
 * KnockedOutPlayerList nests instances of this class, so each nested one is also written through
 * JavaWrapper.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class KnockedOutPlayer : AbstractMessage
    {
        public KnockedOutPlayer() : base(6291509, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "rank", Required = Required.Default)]
        public int rank { get; set; }

        [JsonProperty(PropertyName = "knockOutPlayerId", Required = Required.Default)]
        public long knockOutPlayerId { get; set; }
    }
}
