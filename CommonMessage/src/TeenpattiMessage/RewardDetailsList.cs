/*
 * The reward-meter table sent as one message. It holds a list of RewardDetails rows plus two
 * settings that apply to the whole list rather than to a single row.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class RewardDetailsList : AbstractMessage
    {
        public RewardDetailsList() : base(MessageConstants.REWARDDETAILSLIST, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "rewardDetailsList", Required = Required.Default)]
        public List<RewardDetails> rewardDetailsList { get; set; }

        /// <summary>
        /// This is an int cap, the same type as the timeCards count in each row.
        /// </summary>
        [JsonProperty(PropertyName = "maxTimeCardsPerUser", Required = Required.Default)]
        public int maxTimeCardsPerUser { get; set; }

        /// <summary>
        /// This is a long, matching timeCardValue and timeRequired in RewardDetails.
        /// </summary>
        [JsonProperty(PropertyName = "watchAdTimeValue", Required = Required.Default)]
        public long watchAdTimeValue { get; set; }
    }
}
