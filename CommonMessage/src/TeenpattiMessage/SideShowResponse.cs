/*
 * A SIDESHOWRESPONSE payload with fromUser and an accepted value.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SideShowResponse : AbstractMessage
    {

        public SideShowResponse() : base(MessageConstants.SIDESHOWRESPONSE, 0, 0)
        {
        }

        

        [JsonProperty(PropertyName = "fromUser", Required = Required.Default)]
        public long fromUser { get; set; }


        /// <summary>
        /// accepted is an int, not a bool, so callers compare it against numeric values. It reads 0
        /// when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "accepted", Required = Required.Default)]
        public int accepted { get; set; }

    }
}
