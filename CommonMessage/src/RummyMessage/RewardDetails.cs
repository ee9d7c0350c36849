/*
 * Describes one reward-meter level: level, game count, reward points, required time, and time-card
 * count and value, under MessageConstants.REWARDDETAILS. RewardDetailsList carries a list of
 * these.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class RewardDetails : AbstractMessage
    {
        public RewardDetails() : base(MessageConstants.REWARDDETAILS, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "rewardMeterLevel", Required = Required.Default)]
        public int rewardMeterLevel { get; set; }

        [JsonProperty(PropertyName = "gameCount", Required = Required.Default)]
        public int gameCount { get; set; }

        [JsonProperty(PropertyName = "rewardPoints", Required = Required.Default)]
        public long rewardPoints { get; set; }

        /// <summary>
        /// timeRequired and timeCardValue are longs, while timeCards is an int; the class does no
        /// conversion between them.
        /// </summary>
        [JsonProperty(PropertyName = "timeRequired", Required = Required.Default)]
        public long timeRequired { get; set; }

        [JsonProperty(PropertyName = "timeCards", Required = Required.Default)]
        public int timeCards { get; set; }

        [JsonProperty(PropertyName = "timeCardValue", Required = Required.Default)]
        public long timeCardValue { get; set; }
    }
}
