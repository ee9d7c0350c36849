/*
 * A SWITCHGAMEBONUSRESPONSE payload with an int gid, display text and a long reward. The text and
 * reward keys have the same names and types as those on SwitchTableDetail.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SwitchGameBonusResponse : AbstractMessage
    {
        public SwitchGameBonusResponse() : base(MessageConstants.SWITCHGAMEBONUSRESPONSE, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public int gid { get; set; }

        [JsonProperty(PropertyName = "text", Required = Required.Default)]
        public string text { get; set; }

        [JsonProperty(PropertyName = "reward", Required = Required.Default)]
        public long reward { get; set; }
    }
}
