/*
 * Wraps a list of KnockedOutPlayer entries and an int tournamentType under code 6291510
 * (KNOCKEDOUTPLAYERLIST).
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class KnockedOutPlayerList : AbstractMessage
    {
        public KnockedOutPlayerList() : base(6291510, 0, 0)
        {
        }

        /// <summary>
        /// Null until assigned; because KnockedOutPlayer carries its own converter attribute,
        /// Newtonsoft.Json applies JavaWrapper to every element as well.
        /// </summary>
        [JsonProperty(PropertyName = "playerList", Required = Required.Default)]
        public List<KnockedOutPlayer> playerList { get; set; }

        [JsonProperty(PropertyName = "tournamentType", Required = Required.Default)]
        public int tournamentType { get; set; }
    }
}
