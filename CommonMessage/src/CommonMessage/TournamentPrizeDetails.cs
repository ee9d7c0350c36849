using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// Required.Default on every field means none is checked on read; absent values fall back to
    /// the type's default.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class TournamentPrizeDetails : AbstractMessage
    {
        public TournamentPrizeDetails() : base(MessageConstants.TOURNAMENTPRIZEDETAILS, 0L, 0L)
        {
        }

        /// <summary>
        /// Tournament ids are 64-bit across all tournament messages; keep them long so values from
        /// the server are not truncated.
        /// </summary>
        [JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
        public long tournamentId { get; set; }
        /// <summary>
        /// if tournament is of vip type then this list contains one prize item
        /// </summary>
        [JsonProperty(PropertyName = "prizeDetailsList", Required = Required.Default)]
        public List<PrizeDetails> prizeDetailsList { get; set; }
    }
}
