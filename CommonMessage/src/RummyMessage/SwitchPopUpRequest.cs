/*
 * Sends a long playerId and an int templateId under MessageConstants.SWITCHPOPUPREQUEST;
 * templateId has the same int type as in RummyTournamentDet.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SwitchPopUpRequest : AbstractMessage
    {
        public SwitchPopUpRequest() : base(MessageConstants.SWITCHPOPUPREQUEST, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "playerId", Required = Required.Default)]
        public long playerId { get; set; }

        [JsonProperty(PropertyName = "templateId", Required = Required.Default)]
        public int templateId { get; set; }
    }
}
