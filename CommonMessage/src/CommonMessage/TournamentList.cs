/*
 * Groups a list of tournaments, the player's own tournament entries and a pollInterval into one
 * message tagged with the TOURNAMENTLIST code.
 */
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TournamentList : AbstractMessage
    {
        public TournamentList() : base(MessageConstants.TOURNAMENTLIST, 0L, 0L)
        {
        }

        /// <summary>
        /// The constructor sets neither list, so both are null until assigned. Check them before
        /// iterating.
        /// </summary>
        [JsonProperty(PropertyName = "tournamentDetList", Required = Required.Default)]
        public List<TournamentDetails> tournamentDetList { get; set; }

        [JsonProperty(PropertyName = "playerTournaments", Required = Required.Default)]
        public List<TournamentPlayerDetails> playerTournaments { get; set; }

        /// <summary>
        /// This is an int, so it reads 0 when never assigned.
        /// </summary>
        [JsonProperty(PropertyName = "pollInterval", Required = Required.Default)]
        public int pollInterval { get; set; }
    }
}
