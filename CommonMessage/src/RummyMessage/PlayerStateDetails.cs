/*
 * Bundles a winnerId with a list of PlayerState entries under MessageConstants.PLAYERSTATEDETAILS.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerStateDetails : AbstractMessage
    {
        public PlayerStateDetails() : base(MessageConstants.PLAYERSTATEDETAILS, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "winnerId", Required = Required.Default)]
        public long winnerId { get; set; }

        /// <summary>
        /// Each PlayerState element is also written through JavaWrapper; the list is null when
        /// unset.
        /// </summary>
        [JsonProperty(PropertyName = "playerDetails", Required = Required.Default)]
        public List<PlayerState> playerDetails { get; set; }
    }
}
