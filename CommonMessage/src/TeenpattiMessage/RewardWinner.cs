/*
 * A reward-meter payout sent under the REWARDWINNER code, carrying the current level, the points,
 * the next meter level and the earned points.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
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
        /// rewardPoints and earnedRewardPoints are separate long keys. The class does not compute
        /// one from the other, so a reader takes both as sent.
        /// </summary>
        [JsonProperty(PropertyName = "rewardPoints", Required = Required.Default)]
        public long rewardPoints { get; set; }

        [JsonProperty(PropertyName = "nextRewardMeter", Required = Required.Default)]
        public int nextRewardMeter { get; set; }

        [JsonProperty(PropertyName = "earnedRewardPoints", Required = Required.Default)]
        public long earnedRewardPoints { get; set; }
    }
}
