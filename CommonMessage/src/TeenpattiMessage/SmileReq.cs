/*
 * A SMILEREQ message holding a single int smileId. SmileResponse carries the same key together
 * with smilePalyer.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SmileReq : AbstractMessage
    {
        public SmileReq() : base(MessageConstants.SMILEREQ, 0, 0)
        {

        }
        [JsonProperty(PropertyName = "smileId", Required = Required.Default)]
        public int smileId { get; set; }
    }
}
