/*
 * A SIDESHOWREQUEST payload carrying a single long, fromUser, which is the same key and type that
 * SideShowResponse uses.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SideShowRequest : AbstractMessage
    {
        public SideShowRequest() : base(MessageConstants.SIDESHOWREQUEST, 0, 0)
        {

        }


        [JsonProperty(PropertyName = "fromUser", Required = Required.Default)]
        public long fromUser { get; set; }



    }

}
