/*
 * Carries a list of PlayerScore results and the joker card string under
 * MessageConstants.SCOREWINDOW.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class ScoreWindow : AbstractMessage
    {
        public ScoreWindow() : base(MessageConstants.SCOREWINDOW, 0, 0)
        {
        }

        /// <summary>
        /// Each PlayerScore, and the Player nested inside it, also goes through JavaWrapper; the
        /// list is null when unset.
        /// </summary>
        [JsonProperty(PropertyName = "playerScoreList", Required = Required.Default)]
        public List<PlayerScore> playerScoreList { get; set; }

        [JsonProperty(PropertyName = "jokerCard", Required = Required.Default)]
        public string jokerCard { get; set; }
    }
}
