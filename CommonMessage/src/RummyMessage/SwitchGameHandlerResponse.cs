/*
 * Returns a long playerId and an isLeaveTableSuccess flag under
 * MessageConstants.SWITCHGAMEHANDLERRESPONSE.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SwitchGameHandlerResponse : AbstractMessage
    {
        public SwitchGameHandlerResponse() : base(MessageConstants.SWITCHGAMEHANDLERRESPONSE, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "playerId", Required = Required.Default)]
        public long playerId { get; set; }

        /// <summary>
        /// false is both the default and a real value, so a flag that was never set reads as false.
        /// </summary>
        [JsonProperty(PropertyName = "isLeaveTableSuccess", Required = Required.Default)]
        public bool isLeaveTableSuccess { get; set; }
    }
}
