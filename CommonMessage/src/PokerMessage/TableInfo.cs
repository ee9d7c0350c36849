/*
 * Carries a table's settings: player cap, buy-in bounds, ante, card count, game number and pot and
 * chaal limits as ints, a long table id and private code, a short-URL string, three bool flags, a
 * long jackpot value and an int template id. It is sent under MessageConstants.TABLEINFO and
 * serialized through the JavaWrapper converter. Nothing in the class checks how the fields relate
 * to each other.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class TableInfo : AbstractMessage
    {
        public TableInfo() : base(MessageConstants.TABLEINFO, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "maxPlayer", Required = Required.Default)]
        public int maxPlayer
        {
            get;
            set;
        }

        /// <summary>
        /// minBuyin and maxBuyin are ints, so buy-ins above 2,147,483,647 cannot be carried, while
        /// tableID and jackpotValue use long; nothing enforces minBuyin &lt;= maxBuyin.
        /// </summary>
        [JsonProperty(PropertyName = "minBuyin", Required = Required.Default)]
        public int minBuyin
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "maxBuyin", Required = Required.Default)]
        public int maxBuyin
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "tableID", Required = Required.Default)]
        public long tableID
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "ante", Required = Required.Default)]
        public int ante
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "noOfCards", Required = Required.Default)]
        public int noOfCards
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "gameNo", Required = Required.Default)]
        public int gameNo
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "potLimit", Required = Required.Default)]
        public int potLimit
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "chaalLimit", Required = Required.Default)]
        public int chaalLimit
        {
            get;
            set;
        }

        /// <summary>
        /// Numeric code stored as long; an unset value reads as 0, as for every other numeric field
        /// here.
        /// </summary>
        [JsonProperty(PropertyName = "privateTableCode", Required = Required.Default)]
        public long privateTableCode
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "privateTableShortUrl", Required = Required.Default)]
        public string privateTableShortUrl
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "ispremium", Required = Required.Default)]
        public bool ispremium
        {
            get;
            set;
        }

        /// <summary>
        /// jackpotEnabled and jackpotValue are set independently; the class does not zero the value
        /// when the flag is false.
        /// </summary>
        [JsonProperty(PropertyName = "jackpotEnabled", Required = Required.Default)]
        public bool jackpotEnabled
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "jackpotValue", Required = Required.Default)]
        public long jackpotValue
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "templateId", Required = Required.Default)]
        public int templateId
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "megaBonusEnabled", Required = Required.Default)]
        public bool megaBonusEnabled
        {
            get;
            set;
        }
    }
}
