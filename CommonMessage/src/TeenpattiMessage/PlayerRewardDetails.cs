/*
 * Reward-meter state for one player, made up of a level, a games count, points, a multiplier and
 * expiryTime. It is sent under the PLAYERREWARDDETAILS code.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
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
        /// This key is declared float here, while RewardMeterTimeout carries the same key as int.
        /// Code that compares the two values must convert one of them.
        /// </summary>
        [JsonProperty(PropertyName = "noOfGamesPlayed", Required = Required.Default)]
        public float noOfGamesPlayed { get; set; }

        [JsonProperty(PropertyName = "rewardPoints", Required = Required.Default)]
        public long rewardPoints { get; set; }

        [JsonProperty(PropertyName = "rewardMultiplier", Required = Required.Default)]
        public float rewardMultiplier { get; set; }

        /// <summary>
        /// This is a long, so values past int range are kept unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "expiryTime", Required = Required.Default)]
        public long expiryTime { get; set; }
    }
}
