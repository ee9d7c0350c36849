/*
 * Reports reward-meter state: level, games played, reward points, multiplier and expiry time,
 * under MessageConstants.PLAYERREWARDDETAILS.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerRewardDetails : AbstractMessage
    {
        public PlayerRewardDetails() : base(MessageConstants.PLAYERREWARDDETAILS, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "rewardMeterLevel", Required = Required.Default)]
        public int rewardMeterLevel { get; set; }

        /// <summary>
        /// noOfGamesPlayed is a float here but an int in RewardMeterTimeout, so the same key has a
        /// different C# type in each message.
        /// </summary>
        [JsonProperty(PropertyName = "noOfGamesPlayed", Required = Required.Default)]
        public float noOfGamesPlayed { get; set; }

        [JsonProperty(PropertyName = "rewardPoints", Required = Required.Default)]
        public long rewardPoints { get; set; }

        [JsonProperty(PropertyName = "rewardMultiplier", Required = Required.Default)]
        public float rewardMultiplier { get; set; }

        [JsonProperty(PropertyName = "expiryTime", Required = Required.Default)]
        public long expiryTime { get; set; }
    }
}
