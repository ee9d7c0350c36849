/*
 * Carries three int counters, chipsWon, gamesPlayed and gamesWon, under
 * MessageConstants.PLAYERINFO.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerInfo : AbstractMessage
    {
        public PlayerInfo() : base(MessageConstants.PLAYERINFO, 0, 0)
        {
        }

        /// <summary>
        /// chipsWon is an int here but a long in GameWinner, so an amount above 2147483647 fits
        /// only there.
        /// </summary>
        [JsonProperty(PropertyName = "chipsWon", Required = Required.Default)]
        public int chipsWon { get; set; }

        [JsonProperty(PropertyName = "gamesPlayed", Required = Required.Default)]
        public int gamesPlayed { get; set; }

        [JsonProperty(PropertyName = "gamesWon", Required = Required.Default)]
        public int gamesWon { get; set; }
    }
}
