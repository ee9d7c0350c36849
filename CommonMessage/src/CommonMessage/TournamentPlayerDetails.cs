/*
 * Describes one player's standing in one tournament: ids, name, rank, chip count, join state and
 * avatar. It is the element type of TournamentLeaderBoard.playerDetailsList and of
 * TournamentList.playerTournaments. Like the other messages here, it is itself an AbstractMessage
 * with its own code.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TournamentPlayerDetails : AbstractMessage
    {
        public TournamentPlayerDetails() : base(MessageConstants.TOURNAMENTPLAYERDETAILS, 0L, 0L)
        {
        }

        /// <summary>
        /// tournamentId and tplayerId are longs and default to 0 when never assigned.
        /// </summary>
        [JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
        public long tournamentId { get; set; }

        [JsonProperty(PropertyName = "tplayerId", Required = Required.Default)]
        public long tplayerId { get; set; }

        [JsonProperty(PropertyName = "tplayerName", Required = Required.Default)]
        public string tplayerName { get; set; }

        /// <summary>
        /// An unassigned rank reads 0, which cannot be told apart from an explicit 0.
        /// </summary>
        [JsonProperty(PropertyName = "rank", Required = Required.Default)]
        public int rank { get; set; }

        [JsonProperty(PropertyName = "chipBal", Required = Required.Default)]
        public long chipBal { get; set; }

        /// <summary>
        /// indicates joinstatus of player in tournament
        /// possible values as per spec (UJoinedNU/JOINED/NEVER_JOINED/UJoinedCU/UJoinedVIP)
        /// must convert to matching integer value
        /// </summary>
        [JsonProperty(PropertyName = "joinStatus", Required = Required.Default)]
        public int joinStatus { get; set; }

        /// <summary>
        /// Held as a long, like the other ids in this class, so values beyond int range fit.
        /// </summary>
        [JsonProperty(PropertyName = "fbUId", Required = Required.Default)]
        public long fbUId { get; set; }

        /// <summary>
        /// A plain string, null until set. This class does not check its format.
        /// </summary>
        [JsonProperty(PropertyName = "avatarImageURL", Required = Required.Default)]
        public string avatarImageURL { get; set; }
    }
}
