/*
 * A SWITCHGAMEHANDLERRESPONSE reply with a long playerId and an isLeaveTableSuccess flag.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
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
        /// A bool defaults to false, so a message that lacks this key reads the same as an explicit
        /// failure.
        /// </summary>
        [JsonProperty(PropertyName = "isLeaveTableSuccess", Required = Required.Default)]
        public bool isLeaveTableSuccess { get; set; }
    }
}
