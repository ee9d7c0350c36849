/*
 * Carries a list of long table ids and a recon flag, tagged with the literal type code 6291511 and
 * serialized via JavaWrapper; the list is null until assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RummyMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class ActiveMultiTableInfo : AbstractMessage
    {
        public ActiveMultiTableInfo() : base(6291511, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "tableIdList", Required = Required.Default)]
        public List<long> tableIdList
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
    }
}
