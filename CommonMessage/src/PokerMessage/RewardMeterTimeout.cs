/*
 * Carries a reward-meter level and a count of games played as two ints, tagged with
 * MessageConstants.REWARDMETERTIMEOUT and converted through JavaWrapper; the class only holds
 * these values.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class RewardMeterTimeout : AbstractMessage
    {
        public RewardMeterTimeout() : base(MessageConstants.REWARDMETERTIMEOUT, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "rewardMeterLevel", Required = Required.Default)]
        public int rewardMeterLevel
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "noOfGamesPlayed", Required = Required.Default)]
        public int noOfGamesPlayed
        {
            get;
            set;
        }
    }
}
