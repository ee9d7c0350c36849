/*
 * Wraps a list of RewardDetails together with an int per-user time-card cap and a long
 * watchAdTimeValue, sent under MessageConstants.REWARDDETAILSLIST via JavaWrapper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class RewardDetailsList : AbstractMessage
    {
        public RewardDetailsList() : base(MessageConstants.REWARDDETAILSLIST, 0, 0)
        {
        }

        /// <summary>
        /// Null until assigned or filled, so test for null before iterating.
        /// </summary>
        [JsonProperty(PropertyName = "rewardDetailsList", Required = Required.Default)]
        public List<RewardDetails> rewardDetailsList
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "maxTimeCardsPerUser", Required = Required.Default)]
        public int maxTimeCardsPerUser
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "watchAdTimeValue", Required = Required.Default)]
        public long watchAdTimeValue
        {
            get;
            set;
        }
    }
}
