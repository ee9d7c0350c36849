using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// The fee is 32-bit while the balance is 64-bit, so comparisons need widening.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class TrnRebuy : AbstractMessage
    {
        public TrnRebuy() : base(MessageConstants.TRNREBUY, 0L, 0L)
        {
        }
        /// <summary>
        /// Id for which tournament has given oppurtunity to rebuy chips
        /// </summary>
        [JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
        public long tournamentId { get; set; }
        /// <summary>
        /// Indicates existing chips of player
        /// </summary>
        [JsonProperty(PropertyName = "chipBal", Required = Required.Default)]
        public long chipBal { get; set; }
        /// <summary>
        /// amount deducted at entry to TP
        /// </summary>
        [JsonProperty(PropertyName = "entryFee", Required = Required.Default)]
        public int entryFee { get; set; }
        /// <summary>
        /// as per tournament type fees amount will be either tournament tickets, real chips or combination of both
        /// </summary>
        [JsonProperty(PropertyName = "rebuyChipType", Required = Required.Default)]
        public int rebuyChipType { get; set; }

        /// <summary>
        /// list of buttons with rebuy quantity values
        /// if list is null or size less than 1 then multiple rebuy feature is disabled
        /// </summary>
        [JsonProperty(PropertyName = "multipleRebuyList", Required = Required.Default)]
        public List<MultipleRebuyButton> multipleRebuyList { get; set; }
    }
}
