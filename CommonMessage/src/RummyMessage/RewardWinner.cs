/*
 * Reports the reward-meter level, reward points, the next meter value and the earned reward points
 * under MessageConstants.REWARDWINNER.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class RewardWinner : AbstractMessage
    {
        public RewardWinner() : base(MessageConstants.REWARDWINNER, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "rewardMeterLevel", Required = Required.Default)]
        public int rewardMeterLevel { get; set; }

        /// <summary>
        /// rewardPoints and earnedRewardPoints are separate longs; the class does not derive one
        /// from the other.
        /// </summary>
        [JsonProperty(PropertyName = "rewardPoints", Required = Required.Default)]
        public long rewardPoints { get; set; }

        [JsonProperty(PropertyName = "nextRewardMeter", Required = Required.Default)]
        public int nextRewardMeter { get; set; }

        [JsonProperty(PropertyName = "earnedRewardPoints", Required = Required.Default)]
        public long earnedRewardPoints { get; set; }
    }
}
