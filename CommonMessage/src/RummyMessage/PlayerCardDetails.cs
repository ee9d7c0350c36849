/*
 * Holds playerHandCard as a list of string lists, using the same key and type as GameSetup, under
 * code MessageConstants.PLAYERCARDDETAILS.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerCardDetails : AbstractMessage
    {
        public PlayerCardDetails() : base(MessageConstants.PLAYERCARDDETAILS, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "playerHandCard", Required = Required.Default)]
        public List<List<string>> playerHandCard { get; set; }
    }
}
