/*
 * A small REWARDMETERTIMEOUT payload with a meter level and a games count, both int.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class RewardMeterTimeout : AbstractMessage
    {
        public RewardMeterTimeout() : base(MessageConstants.REWARDMETERTIMEOUT, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "rewardMeterLevel", Required = Required.Default)]
        public int rewardMeterLevel { get; set; }

        /// <summary>
        /// This key is int here, whereas PlayerRewardDetails declares the same key as float.
        /// </summary>
        [JsonProperty(PropertyName = "noOfGamesPlayed", Required = Required.Default)]
        public int noOfGamesPlayed { get; set; }
    }
}
