/*
 * One row of reward-meter settings: level, gameCount, rewardPoints, and the timing and time-card
 * fields. It is sent under the REWARDDETAILS code, and RewardDetailsList carries a list of these
 * rows.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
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
        /// timeRequired and timeCardValue are long, while the timeCards count below is int. Keep
        /// these types in mind when doing arithmetic across the fields.
        /// </summary>
        [JsonProperty(PropertyName = "timeRequired", Required = Required.Default)]
        public long timeRequired { get; set; }

        [JsonProperty(PropertyName = "timeCards", Required = Required.Default)]
        public int timeCards { get; set; }

        [JsonProperty(PropertyName = "timeCardValue", Required = Required.Default)]
        public long timeCardValue { get; set; }
    }

}
