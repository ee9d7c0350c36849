/*
 * Holds cards as a list of string lists under MessageConstants.SETCARDS; it has the same shape as
 * ResetCards but a different code.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SetCards : AbstractMessage
    {
        public SetCards() : base(MessageConstants.SETCARDS, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "cards", Required = Required.Default)]
        public List<List<string>> cards { get; set; }
    }
}
