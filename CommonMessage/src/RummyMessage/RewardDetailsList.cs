/*
 * Wraps a list of RewardDetails together with two values, maxTimeCardsPerUser and
 * watchAdTimeValue, under MessageConstants.REWARDDETAILSLIST.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class RewardDetailsList : AbstractMessage
    {
        public RewardDetailsList() : base(MessageConstants.REWARDDETAILSLIST, 0, 0)
        {
        }

        /// <summary>
        /// The property and its key have the same name as the class; each element goes through
        /// JavaWrapper, and the list is null when unset.
        /// </summary>
        [JsonProperty(PropertyName = "rewardDetailsList", Required = Required.Default)]
        public List<RewardDetails> rewardDetailsList { get; set; }

        [JsonProperty(PropertyName = "maxTimeCardsPerUser", Required = Required.Default)]
        public int maxTimeCardsPerUser { get; set; }

        [JsonProperty(PropertyName = "watchAdTimeValue", Required = Required.Default)]
        public long watchAdTimeValue { get; set; }
    }
}
