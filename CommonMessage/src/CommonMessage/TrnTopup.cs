/*
 * Describes a top-up as a chip value, the fee charged and the fee type. It is tagged with the
 * TRNTOPUP code.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TrnTopup : AbstractMessage
    {
        public TrnTopup() : base(MessageConstants.TRNTOPUP, 0L, 0L)
        {
        }
        /// <summary>
        /// chipValue and fee are longs, and all three fields read 0 when unassigned. For feeType
        /// that means an unset value reads as 0, the first type in the list below.
        /// </summary>
        [JsonProperty(PropertyName = "chipValue", Required = Required.Default)]
        public long chipValue { get; set; }
        /// <summary>
        /// 0-VIP,1-TAG,2-REAL,3-BONUS,4-COMBINED_CHIP,5-TOURNEY_TICKET, 6_US_USERS
        /// </summary>
        [JsonProperty(PropertyName = "feeType", Required = Required.Default)]
        public int feeType { get; set; }
        /// <summary>
        /// fee deducted for joining TP
        /// </summary>
        [JsonProperty(PropertyName = "fee", Required = Required.Default)]
        public long fee { get; set; }
    }
}
