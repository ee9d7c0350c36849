/*
 * Describes a tournament: template id, prize list, player and deal counts, minimum buy-in and
 * tournament type.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class RummyTournamentDet : AbstractMessage
    {
        /// <summary>
        /// The code comes from CommonMessage.MessageConstants, not RummyMessage.MessageConstants,
        /// which defines no RUMMYTOURNAMENTDET, so the fully qualified name is needed here.
        /// </summary>
        public RummyTournamentDet() : base(CommonMessage.MessageConstants.RUMMYTOURNAMENTDET, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "templateId", Required = Required.Default)]
        public int templateId { get; set; }

        /// <summary>
        /// A list of longs that is null until assigned; nothing here checks it against noOfPlayers.
        /// </summary>
        [JsonProperty(PropertyName = "prizes", Required = Required.Default)]
        public List<long> prizes { get; set; }

        [JsonProperty(PropertyName = "noOfPlayers", Required = Required.Default)]
        public int noOfPlayers { get; set; }

        [JsonProperty(PropertyName = "noOfDeals", Required = Required.Default)]
        public int noOfDeals { get; set; }

        [JsonProperty(PropertyName = "minBuyIn", Required = Required.Default)]
        public int minBuyIn { get; set; }

        [JsonProperty(PropertyName = "tournamentType", Required = Required.Default)]
        public int tournamentType { get; set; }
    }
}
