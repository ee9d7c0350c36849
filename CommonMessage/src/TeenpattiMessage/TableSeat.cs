/*
 * One seat as sent under the TABLESEAT code. It holds an id, an int state, the seated Player
 * object, a long seatPlayerBalance, and its own fbuid and forceToken fields. TableSeats wraps a
 * list of these.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TableSeat : AbstractMessage
    {
        public TableSeat() : base(MessageConstants.TABLESEAT, 0, 0)
        {

        }

        [JsonProperty(PropertyName = "id", Required = Required.Default)]
        public int id { get; set; }

        [JsonProperty(PropertyName = "state", Required = Required.Default)]
        public int state { get; set; }

        /// <summary>
        /// This nested Player also goes through the JavaWrapper converter. It is null when the key
        /// is missing, so check it before reading player.balance.
        /// </summary>
        [JsonProperty(PropertyName = "player", Required = Required.Default)]
        public Player player { get; set; }

        [JsonProperty(PropertyName = "seatPlayerBalance", Required = Required.Default)]
        public long seatPlayerBalance { get; set; }

        [JsonProperty(PropertyName = "fbuid", Required = Required.Default)]
        public long fbuid { get; set; }

        /// <summary>
        /// forceToken is long here, although TableInfo declares the same key as int.
        /// </summary>
        [JsonProperty(PropertyName = "forceToken", Required = Required.Default)]
        public long forceToken { get; set; }
    }
}
