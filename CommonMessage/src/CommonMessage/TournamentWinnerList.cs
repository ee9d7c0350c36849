/*
 * Carries one list of TournamentWinner entries under the "winnerList" key; each entry holds its
 * own player id, rank, prize, player count and tournament id.
 */
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// A missing key leaves the list null.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class TournamentWinnerList : AbstractMessage
    {
        public TournamentWinnerList() : base(MessageConstants.TOURNAMENTWINNERLIST, 0L, 0L)
        {
        }

        [JsonProperty(PropertyName = "winnerList", Required = Required.Default)]
        public List<TournamentWinner> winnerList { get; set; }
    }
}
