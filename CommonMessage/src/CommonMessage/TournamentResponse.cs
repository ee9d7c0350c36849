using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// Answers a tournament request for one game with a tournamentType, an itemToShow value and a
    /// list of RummyTournamentDet entries. It is tagged with the TOURNAMENTRESPONSE code.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class TournamentResponse : AbstractMessage
    {
        public TournamentResponse() : base(MessageConstants.TOURNAMENTRESPONSE, 0L, 0L)
        {
        }
        /// <summary>
        /// An int, matching the gameId field of TournamentRequest.
        /// </summary>
        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set; }

        [JsonProperty(PropertyName = "tournamentType", Required = Required.Default)]
        public int tournamentType { get; set; }

        /// <summary>
        /// tournamentType and itemToShow are ints that read 0 when never assigned.
        /// </summary>
        [JsonProperty(PropertyName = "itemToShow", Required = Required.Default)]
        public int itemToShow { get; set; }
        /// <summary>
        /// send only upto the tournamnetType field value from client
        /// </summary>
        [JsonProperty(PropertyName = "dealsRummyDetList", Required = Required.Default)]
        public List<RummyTournamentDet> dealsRummyDetList { get; set; }
    }
}
