/*
 * Gives one player's result: the nested Player, their card groups, score, chip value, status and
 * final chip value, under MessageConstants.PLAYERSCORE. ScoreWindow carries a list of these.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerScore : AbstractMessage
    {
        public PlayerScore() : base(MessageConstants.PLAYERSCORE, 0, 0)
        {
        }

        /// <summary>
        /// A nested Player, which has its own JavaWrapper converter attribute, so it is written
        /// through that converter inside this message; null when unset.
        /// </summary>
        [JsonProperty(PropertyName = "gPlayer", Required = Required.Default)]
        public Player gPlayer { get; set; }

        [JsonProperty(PropertyName = "cards", Required = Required.Default)]
        public List<List<string>> cards { get; set; }

        /// <summary>
        /// score, chipValue and finalChipValue are separate longs; nothing in this class derives
        /// one from another.
        /// </summary>
        [JsonProperty(PropertyName = "score", Required = Required.Default)]
        public long score { get; set; }

        [JsonProperty(PropertyName = "chipValue", Required = Required.Default)]
        public long chipValue { get; set; }

        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public int status { get; set; }

        [JsonProperty(PropertyName = "finalChipValue", Required = Required.Default)]
        public long finalChipValue { get; set; }
    }
}
