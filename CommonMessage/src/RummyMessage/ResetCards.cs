/*
 * Carries cards as a list of string lists under MessageConstants.RESETCARDS, the same shape that
 * SetCards and PlayerScore use for their cards key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class ResetCards : AbstractMessage
    {
        public ResetCards() : base(MessageConstants.RESETCARDS, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "cards", Required = Required.Default)]
        public List<List<string>> cards { get; set; }
    }
}
