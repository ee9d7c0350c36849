/*
 * Carries one int player id under the key gPlayerID; its code 6291483 equals
 * MessageConstants.GETPLAYERINFO.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class GetPlayerInfo : AbstractMessage
    {
        public GetPlayerInfo() : base(6291483, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "gPlayerID", Required = Required.Default)]
        public int gPlayerID { get; set; }
    }
}
