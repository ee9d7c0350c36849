/*
 * A SETUP message with a recon flag and an int gameId. Under Required.Default, a missing key
 * leaves false or 0.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class Setup : AbstractMessage
    {
        public Setup() : base(MessageConstants.SETUP, 0, 0)
        {

        }

        [JsonProperty(PropertyName = "recon", Required = Required.Default)]
        public bool recon { get; set; }

        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set; }
    }

}
