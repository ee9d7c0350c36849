/*
 * Sends reconnect and multi-table-switch flags, a game id and a request type under
 * MessageConstants.SETUP.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class Setup : AbstractMessage
    {
        public Setup() : base(MessageConstants.SETUP, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "recon", Required = Required.Default)]
        public bool recon { get; set; }

        /// <summary>
        /// gameId is an int here but a long in GameSetup, so an id above 2147483647 fits only in
        /// GameSetup.
        /// </summary>
        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set; }

        [JsonProperty(PropertyName = "multiTableSwitch", Required = Required.Default)]
        public bool multiTableSwitch { get; set; }

        [JsonProperty(PropertyName = "requestType", Required = Required.Default)]
        public int requestType { get; set; }
    }
}
