/*
 * Sends a reward-meter level and an int game count under MessageConstants.REWARDMETERTIMEOUT;
 * PlayerRewardDetails uses the same two keys, but with noOfGamesPlayed as a float.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class RewardMeterTimeout : AbstractMessage
    {
        public RewardMeterTimeout() : base(MessageConstants.REWARDMETERTIMEOUT, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "rewardMeterLevel", Required = Required.Default)]
        public int rewardMeterLevel { get; set; }

        [JsonProperty(PropertyName = "noOfGamesPlayed", Required = Required.Default)]
        public int noOfGamesPlayed { get; set; }
    }
}
