/*
 * A SMILERESPONSE payload with an int smileId and a long smilePalyer.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SmileResponse : AbstractMessage
    {
        public SmileResponse() : base(MessageConstants.SMILERESPONSE, 0, 0)
        {


        }
        [JsonProperty(PropertyName = "smileId", Required = Required.Default)]
        public int smileId { get; set; }

        /// <summary>
        /// The PropertyName must keep this exact spelling, smilePalyer, to match the incoming JSON
        /// key.
        /// </summary>
        [JsonProperty(PropertyName = "smilePalyer", Required = Required.Default)]
        public long smilePalyer { get; set; }
    }
}
