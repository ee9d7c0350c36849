/*
 * Reports one player's result in a tournament: rank, prize, the number of players and the
 * tournament id. It is tagged with the TOURNAMENTWINNER code.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TournamentWinner : AbstractMessage
    {
        public TournamentWinner() : base(MessageConstants.TOURNAMENTWINNER, 0L, 0L)
        {
        }
        [JsonProperty(PropertyName = "tplayerId", Required = Required.Default)]
        public long tplayerId { get; set; }

        [JsonProperty(PropertyName = "rank", Required = Required.Default)]
        public int rank { get; set; }

        /// <summary>
        /// A single PrizeDetails object rather than a list. It stays null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "prizeDetails", Required = Required.Default)]
        public PrizeDetails prizeDetails { get; set; }

        /// <summary>
        /// An int that reads 0 when never assigned.
        /// </summary>
        [JsonProperty(PropertyName = "noOfPlayers", Required = Required.Default)]
        public int noOfPlayers { get; set; }

        [JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
        public long tournamentId { get; set; }
    }
}
