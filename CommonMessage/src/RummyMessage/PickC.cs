/*
 * Carries groupCards, a list of string lists, under MessageConstants.PICKC; it has the same shape
 * as Picko and differs only in its code.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PickC : AbstractMessage
    {
        public PickC() : base(MessageConstants.PICKC, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "groupCards", Required = Required.Default)]
        public List<List<string>> groupCards { get; set; }
    }
}
