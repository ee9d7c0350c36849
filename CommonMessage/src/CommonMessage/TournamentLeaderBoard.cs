/*
 * Represents a tournament leaderboard as a list of TournamentPlayerDetails entries. It is tagged
 * with the TOURNAMENTLEADERBOARD code and serialized through JavaWrapper.
 */
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TournamentLeaderBoard : AbstractMessage
    {
        public TournamentLeaderBoard() : base(MessageConstants.TOURNAMENTLEADERBOARD, 0L, 0L)
        {
        }

        /// <summary>
        /// The constructor does not set this list, so it is null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "playerDetailsList", Required = Required.Default)]
        public List<TournamentPlayerDetails> playerDetailsList { get; set; }
    }
}
