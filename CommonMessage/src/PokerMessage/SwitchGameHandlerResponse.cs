/*
 * Carries a long playerId and an isLeaveTableSuccess bool under
 * MessageConstants.SWITCHGAMEHANDLERRESPONSE through JavaWrapper. The bool defaults to false, so
 * an unset message reads as isLeaveTableSuccess false.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class SwitchGameHandlerResponse : AbstractMessage
    {
        public SwitchGameHandlerResponse() : base(MessageConstants.SWITCHGAMEHANDLERRESPONSE, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "playerId", Required = Required.Default)]
        public long playerId
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "isLeaveTableSuccess", Required = Required.Default)]
        public bool isLeaveTableSuccess
        {
            get;
            set;
        }
    }
}
