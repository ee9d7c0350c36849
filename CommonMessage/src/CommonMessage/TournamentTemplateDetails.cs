/*
 * Holds a tournament template's id with its bootAmount and fixedLimit. It appears nested as
 * TournamentTierDetails.tournamentTemplateDetails.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TournamentTemplateDetails : AbstractMessage
    {
        public TournamentTemplateDetails() : base(MessageConstants.TOURNAMENTTEMPLATEDETAILS, 0L, 0L)
        {
        }
  
        [JsonProperty(PropertyName = "templateId", Required = Required.Default)]
        public int templateId { get; set; }

        /// <summary>
        /// Both amounts are int rather than the long used for chip values elsewhere, so they are
        /// bounded by int range.
        /// </summary>
        [JsonProperty(PropertyName = "bootAmount", Required = Required.Default)]
        public int bootAmount { get; set; }

        [JsonProperty(PropertyName = "fixedLimit", Required = Required.Default)]
        public int fixedLimit { get; set; }

    }
}
