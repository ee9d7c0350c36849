/*
 * Carries the same discardCard string and nested groupCards list as Discard, without a stake
 * update, under code 6291462 via JavaWrapper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RummyMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class Finish : AbstractMessage
    {
        public Finish() : base(6291462, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "discardCard", Required = Required.Default)]
        public string discardCard
        {
            get;
            set;
        }

        /// <summary>
        /// The outer list is null until set.
        /// </summary>
        [JsonProperty(PropertyName = "groupCards", Required = Required.Default)]
        public List<List<string>> groupCards
        {
            get;
            set;
        }
    }
}
