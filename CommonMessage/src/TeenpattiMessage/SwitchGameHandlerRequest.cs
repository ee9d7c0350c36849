/*
 * A SWITCHGAMEHANDLERREQUEST payload naming a bonusId, a newGid and a newTemplateId, all three
 * int.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SwitchGameHandlerRequest : AbstractMessage
    {
        public SwitchGameHandlerRequest() : base(MessageConstants.SWITCHGAMEHANDLERREQUEST, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "bonusId", Required = Required.Default)]
        public int bonusId { get; set; }
        
        /// <summary>
        /// newGid and newTemplateId have the same int types as targetGid and targetTemplateId on
        /// SwitchTableDetail. Values taken from an option can therefore be assigned here without
        /// conversion.
        /// </summary>
        [JsonProperty(PropertyName = "newGid", Required = Required.Default)]
        public int newGid { get; set; }
        
        [JsonProperty(PropertyName = "newTemplateId", Required = Required.Default)]
        public int newTemplateId { get; set; }
        
    }
}
