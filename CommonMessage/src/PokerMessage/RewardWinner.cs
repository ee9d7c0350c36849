/*
 * Carries the current and next reward-meter levels as ints and two long point totals, sent under
 * MessageConstants.REWARDWINNER via the JavaWrapper converter.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class RewardWinner : AbstractMessage
    {
        public RewardWinner() : base(MessageConstants.REWARDWINNER, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "rewardMeterLevel", Required = Required.Default)]
        public int rewardMeterLevel
        {
            get;
            set;
        }

        /// <summary>
        /// rewardPoints and earnedRewardPoints are separate fields; the class never derives one
        /// from the other, so whoever builds the message must fill both.
        /// </summary>
        [JsonProperty(PropertyName = "rewardPoints", Required = Required.Default)]
        public long rewardPoints
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "nextRewardMeter", Required = Required.Default)]
        public int nextRewardMeter
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "earnedRewardPoints", Required = Required.Default)]
        public long earnedRewardPoints
        {
            get;
            set;
        }
    }
}
