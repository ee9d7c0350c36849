/*
 * Carries groupCards, a list of lists of card strings, under code 6291461 via JavaWrapper; each
 * inner list is one group.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RummyMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class Declare : AbstractMessage
    {
        public Declare() : base(6291461, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "groupCards", Required = Required.Default)]
        public List<List<string>> groupCards
        {
            get;
            set;
        }
    }
}
