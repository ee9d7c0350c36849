/*
 * Sends three ints, bonusId, newGid and newTemplateId, under
 * MessageConstants.SWITCHGAMEHANDLERREQUEST; SwitchGameHandlerResponse uses the next code up.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SwitchGameHandlerRequest : AbstractMessage
    {
        public SwitchGameHandlerRequest() : base(MessageConstants.SWITCHGAMEHANDLERREQUEST, 0, 0)
        {
        }

        /// <summary>
        /// Ints default to 0, so on the C# side a zero id looks the same as one that was never
        /// assigned.
        /// </summary>
        [JsonProperty(PropertyName = "bonusId", Required = Required.Default)]
        public int bonusId { get; set; }

        [JsonProperty(PropertyName = "newGid", Required = Required.Default)]
        public int newGid { get; set; }

        [JsonProperty(PropertyName = "newTemplateId", Required = Required.Default)]
        public int newTemplateId { get; set; }
    }
}
