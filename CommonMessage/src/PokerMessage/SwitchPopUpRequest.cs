/*
 * Carries a long playerId and an int templateId under MessageConstants.SWITCHPOPUPREQUEST,
 * serialized via JavaWrapper. The 64-bit player id and 32-bit template id match the widths used in
 * the other switch messages.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class SwitchPopUpRequest : AbstractMessage
    {
        public SwitchPopUpRequest() : base(MessageConstants.SWITCHPOPUPREQUEST, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "playerId", Required = Required.Default)]
        public long playerId
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "templateId", Required = Required.Default)]
        public int templateId
        {
            get;
            set;
        }
    }
}
