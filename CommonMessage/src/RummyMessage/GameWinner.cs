/*
 * Sends a player id and the chips won, both longs, under code 6291497, which equals
 * MessageConstants.GAMEWINNER.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class GameWinner : AbstractMessage
    {
        public GameWinner() : base(6291497, 0, 0)
        {
        }

        /// <summary>
        /// The key is spelled gplayerID, with a lowercase p, and must be kept exactly as written.
        /// </summary>
        [JsonProperty(PropertyName = "gplayerID", Required = Required.Default)]
        public long gplayerID { get; set; }

        [JsonProperty(PropertyName = "chipsWon", Required = Required.Default)]
        public long chipsWon { get; set; }
    }
}
