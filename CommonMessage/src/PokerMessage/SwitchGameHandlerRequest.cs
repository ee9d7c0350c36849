/*
 * Carries three ints, a bonus id, the new gid and the new template id, under
 * MessageConstants.SWITCHGAMEHANDLERREQUEST, serialized via JavaWrapper.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class SwitchGameHandlerRequest : AbstractMessage
    {
        public SwitchGameHandlerRequest() : base(MessageConstants.SWITCHGAMEHANDLERREQUEST, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "bonusId", Required = Required.Default)]
        public int bonusId
        {
            get;
            set;
        }

        /// <summary>
        /// newGid and newTemplateId are independent fields; nothing here checks that they belong
        /// together, and both default to 0 when unset.
        /// </summary>
        [JsonProperty(PropertyName = "newGid", Required = Required.Default)]
        public int newGid
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "newTemplateId", Required = Required.Default)]
        public int newTemplateId
        {
            get;
            set;
        }
    }
}
