/*
 * Reports stake state: the current and maximum stake, the increment, the raising player, a
 * raise-count limit and a list of stakes, under MessageConstants.STAKEUPDATE.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class StakeUpdate : AbstractMessage
    {
        public StakeUpdate() : base(MessageConstants.STAKEUPDATE, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "currentStake", Required = Required.Default)]
        public long currentStake { get; set; }

        [JsonProperty(PropertyName = "maxStake", Required = Required.Default)]
        public long maxStake { get; set; }

        [JsonProperty(PropertyName = "incrementVal", Required = Required.Default)]
        public long incrementVal { get; set; }

        [JsonProperty(PropertyName = "raisedPlayer", Required = Required.Default)]
        public long raisedPlayer { get; set; }

        [JsonProperty(PropertyName = "maxRaiseCnt", Required = Required.Default)]
        public int maxRaiseCnt { get; set; }

        /// <summary>
        /// A list of longs that is null when unset; nothing here ties its entries to currentStake,
        /// maxStake or incrementVal.
        /// </summary>
        [JsonProperty(PropertyName = "stakeList", Required = Required.Default)]
        public List<long> stakeList { get; set; }
    }
}
