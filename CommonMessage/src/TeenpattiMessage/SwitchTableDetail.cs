/*
 * One switch option listed in SwitchPopUpResponse. It holds an id, display text, a target string
 * and a reward amount, along with the target gid, the template and game limit, and an isFixedLimit
 * flag.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
   public class SwitchTableDetail : AbstractMessage
    {
        public SwitchTableDetail() : base(MessageConstants.SWITCHTABLEDETAIL, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "id", Required = Required.Default)]
        public int id { get; set; }

        [JsonProperty(PropertyName = "text", Required = Required.Default)]
        public string text { get; set; }

        [JsonProperty(PropertyName = "target", Required = Required.Default)]
        public string target { get; set; }


        [JsonProperty(PropertyName = "reward", Required = Required.Default)]
        public long reward { get; set; }

        [JsonProperty(PropertyName = "targetGid", Required = Required.Default)]
        public int targetGid { get; set; }


        /// <summary>
        /// targetGid and targetTemplateId are int, the same types as newGid and newTemplateId in
        /// SwitchGameHandlerRequest.
        /// </summary>
        [JsonProperty(PropertyName = "targetTemplateId", Required = Required.Default)]
        public int targetTemplateId { get; set; }

        /// <summary>
        /// This limit is a long, whereas TableInfo holds its potLimit and chaalLimit as int.
        /// Assigning this value to one of those requires an explicit cast.
        /// </summary>
        [JsonProperty(PropertyName = "targetGameLimit", Required = Required.Default)]
        public long targetGameLimit { get; set; }

        [JsonProperty(PropertyName = "isFixedLimit", Required = Required.Default)]
        public bool isFixedLimit { get; set; }
    }
}
