/*
 * Holds one player's gPlayerId, status, points and chipValue under MessageConstants.PLAYERSTATE;
 * PlayerStateDetails nests a list of these.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerState : AbstractMessage
    {
        public PlayerState() : base(MessageConstants.PLAYERSTATE, 0, 0)
        {
        }

        /// <summary>
        /// The key is spelled gPlayerId, ending in a lowercase d, unlike gPlayerID in
        /// GetPlayerInfo; keys must be kept exactly as written.
        /// </summary>
        [JsonProperty(PropertyName = "gPlayerId", Required = Required.Default)]
        public long gPlayerId { get; set; }

        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public int status { get; set; }

        [JsonProperty(PropertyName = "points", Required = Required.Default)]
        public int points { get; set; }

        [JsonProperty(PropertyName = "chipValue", Required = Required.Default)]
        public long chipValue { get; set; }
    }
}
