/*
 * Links one tier of a tournament to a time value and to the TournamentTemplateDetails that tier
 * uses.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TournamentTierDetails : AbstractMessage
    {
        public TournamentTierDetails() : base(MessageConstants.TOURNAMENTTIERDETAILS, 0L, 0L)
        {
        }
        [JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
        public long tournamentId { get; set; }

        [JsonProperty(PropertyName = "tierId", Required = Required.Default)]
        public int tierId { get; set; }

        /// <summary>
        /// A long. This class defines neither its unit nor its origin.
        /// </summary>
        [JsonProperty(PropertyName = "time", Required = Required.Default)]
        public long time { get; set; }

        /// <summary>
        /// Null until assigned. The nested object is a full AbstractMessage carrying its own
        /// TOURNAMENTTEMPLATEDETAILS code.
        /// </summary>
        [JsonProperty(PropertyName = "tournamentTemplateDetails", Required = Required.Default)]
        public TournamentTemplateDetails tournamentTemplateDetails { get; set; }
    }
}
