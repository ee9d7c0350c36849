/*
 * Carries current and total deal counts, a long chipsPerPoint rate, a recon flag, an int
 * nextDealStk and a long nextDealChipsRequired, under code 6291503 via JavaWrapper.
 */
using Newtonsoft.Json;

namespace RummyMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class DealInfo : AbstractMessage
    {
        public DealInfo() : base(6291503, 0, 0)
        {
        }

        /// <summary>
        /// currentDeal and totalDeals are separate ints, and nothing here checks that currentDeal
        /// &lt;= totalDeals, so a pair such as 2 and 3 is used exactly as sent.
        /// </summary>
        [JsonProperty(PropertyName = "currentDeal", Required = Required.Default)]
        public int currentDeal
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "totalDeals", Required = Required.Default)]
        public int totalDeals
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "chipsPerPoint", Required = Required.Default)]
        public long chipsPerPoint
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "recon", Required = Required.Default)]
        public bool recon
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "nextDealStk", Required = Required.Default)]
        public int nextDealStk
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "nextDealChipsRequired", Required = Required.Default)]
        public long nextDealChipsRequired
        {
            get;
            set;
        }
    }
}
