/*
 * Carries groupCards as nested string lists, one discardCard string and a StakeUpdateReq object,
 * under code 6291460 through JavaWrapper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RummyMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class Discard : AbstractMessage
    {
        public Discard() : base(6291460, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "groupCards", Required = Required.Default)]
        public List<List<string>> groupCards
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "discardCard", Required = Required.Default)]
        public string discardCard
        {
            get;
            set;
        }

        /// <summary>
        /// This nested message object is null unless set, so a Discard can be sent without a stake
        /// update.
        /// </summary>
        [JsonProperty(PropertyName = "stakeUpdateReq", Required = Required.Default)]
        public StakeUpdateReq stakeUpdateReq
        {
            get;
            set;
        }
    }
}
