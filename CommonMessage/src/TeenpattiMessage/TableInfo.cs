/*
 * Table configuration sent under the TABLEINFO code. It covers seat count, buy-in range, ante,
 * number of cards, limits, the private-table code and link, jackpot and template data, and a set
 * of feature flags. Every field uses Required.Default, so an absent key leaves 0, false or null. A
 * reader cannot tell a missing key from one sent as that default value.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TableInfo : AbstractMessage
    {
        public TableInfo() : base(MessageConstants.TABLEINFO, 0, 0)
        {

        }

        /// <summary>
        /// maxPlayer, minBuyin and maxBuyin are int, while seat balances on TableSeat are long.
        /// Comparing a long balance against these works because the int widens. Casting the balance
        /// down to int instead wraps once it passes 2147483647, so 3000000000 would turn negative.
        /// </summary>
        [JsonProperty(PropertyName = "maxPlayer", Required = Required.Default)]
        public int maxPlayer { get; set; }

        [JsonProperty(PropertyName = "minBuyin", Required = Required.Default)]
        public int minBuyin { get; set; }

        [JsonProperty(PropertyName = "maxBuyin", Required = Required.Default)]
        public int maxBuyin { get; set; }

        /// <summary>
        /// tableID is a long, while gameNo further down is an int.
        /// </summary>
        [JsonProperty(PropertyName = "tableID", Required = Required.Default)]
        public long tableID { get; set; }

        [JsonProperty(PropertyName = "ante", Required = Required.Default)]
        public int ante { get; set; }

        [JsonProperty(PropertyName = "noOfCards", Required = Required.Default)]
        public int noOfCards { get; set; }

        [JsonProperty(PropertyName = "gameNo", Required = Required.Default)]
        public int gameNo { get; set; }

        /// <summary>
        /// potLimit and chaalLimit are int, unlike targetGameLimit on SwitchTableDetail, which is a
        /// long.
        /// </summary>
        [JsonProperty(PropertyName = "potLimit", Required = Required.Default)]
        public int potLimit { get; set; }

        [JsonProperty(PropertyName = "chaalLimit", Required = Required.Default)]
        public int chaalLimit { get; set; }

        /// <summary>
        /// privateTableCode is a long number and privateTableShortUrl is a separate string. Neither
        /// is derived from the other here.
        /// </summary>
        [JsonProperty(PropertyName = "privateTableCode", Required = Required.Default)]
        public long privateTableCode { get; set; }

        [JsonProperty(PropertyName = "privateTableShortUrl", Required = Required.Default)]
        public string privateTableShortUrl { get; set; }

        [JsonProperty(PropertyName = "ispremium", Required = Required.Default)]
        public bool ispremium { get; set; }

        [JsonProperty(PropertyName = "jackpotEnabled", Required = Required.Default)]
        public bool jackpotEnabled { get; set; }

        /// <summary>
        /// This is a long, so jackpot totals beyond int range are kept.
        /// </summary>
        [JsonProperty(PropertyName = "jackpotValue", Required = Required.Default)]
        public long jackpotValue { get; set; }

        [JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
        public long tournamentId { get; set; }

        [JsonProperty(PropertyName = "templateId", Required = Required.Default)]
        public int templateId { get; set; }

        [JsonProperty(PropertyName = "jackpotWinningCardType", Required = Required.Default)]
        public int jackpotWinningCardType { get; set; }

        /// <summary>
        /// forceToken is int here but long on TableSeat, so copying a seat's value into this type
        /// needs an explicit cast.
        /// </summary>
        [JsonProperty(PropertyName = "forceToken", Required = Required.Default)]
        public int forceToken { get; set; }

        /// <summary>
        /// From here on the feature flags are plain bools, and each reads false when the sender
        /// omits it.
        /// </summary>
        [JsonProperty(PropertyName = "isVariant", Required = Required.Default)]
        public bool isVariant { get; set; }

        [JsonProperty(PropertyName = "customChat", Required = Required.Default)]
        public bool customChat { get; set; }

        [JsonProperty(PropertyName = "isCcdEnable", Required = Required.Default)]
        public bool isCcdEnable { get; set; }

        [JsonProperty(PropertyName = "battleEnabled", Required = Required.Default)]
        public bool battleEnabled { get; set; }

        [JsonProperty(PropertyName = "megaBonusEnabled", Required = Required.Default)]
        public bool megaBonusEnabled { get; set; }
    }
}
