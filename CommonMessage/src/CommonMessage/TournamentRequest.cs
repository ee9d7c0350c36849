/*
 * Asks for tournament data for one game, with the dealsRummy and knockOut flags narrowing the
 * request. It is tagged with the TOURNAMENTREQUEST code.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TournamentRequest : AbstractMessage
    {
        /// <summary>
        /// Passes the TOURNAMENTREQUEST code and two zero longs to the AbstractMessage base.
        /// </summary>
        public TournamentRequest() : base(MessageConstants.TOURNAMENTREQUEST, 0L, 0L)
        {
        }
        /// <summary>
        /// please send gameId only from client side
        /// </summary>
        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set; }

        /// <summary>
        /// Both flags are plain bools, so each is false unless set.
        /// </summary>
        [JsonProperty(PropertyName = "dealsRummy", Required = Required.Default)]
        public bool dealsRummy { get; set; }

        [JsonProperty(PropertyName = "knockOut", Required = Required.Default)]
        public bool knockOut { get; set; }
    }
}
