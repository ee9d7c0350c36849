/*
 * Describes one reward-meter level with int level, game count and time-card count, and long point,
 * time and time-card values. It is sent under MessageConstants.REWARDDETAILS through JavaWrapper
 * and is the element type of RewardDetailsList.rewardDetailsList.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class RewardDetails : AbstractMessage
    {
        public RewardDetails() : base(MessageConstants.REWARDDETAILS, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "rewardMeterLevel", Required = Required.Default)]
        public int rewardMeterLevel
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "gameCount", Required = Required.Default)]
        public int gameCount
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "rewardPoints", Required = Required.Default)]
        public long rewardPoints
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as long with no unit conversion; the getter returns exactly what was set or read.
        /// </summary>
        [JsonProperty(PropertyName = "timeRequired", Required = Required.Default)]
        public long timeRequired
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "timeCards", Required = Required.Default)]
        public int timeCards
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "timeCardValue", Required = Required.Default)]
        public long timeCardValue
        {
            get;
            set;
        }
    }
}
