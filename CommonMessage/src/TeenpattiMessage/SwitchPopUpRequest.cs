/*
 * A SWITCHPOPUPREQUEST payload with a long playerId and an int templateId. templateId has the same
 * type as targetTemplateId on SwitchTableDetail.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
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
