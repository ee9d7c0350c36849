/*
 * Describes one seat with an int id and state code, a Player object, a long seatPlayerBalance and
 * a long fbuid. It is sent under MessageConstants.TABLESEAT via JavaWrapper and is the element
 * type of TableSeats.seats.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class TableSeat : AbstractMessage
    {
        public TableSeat() : base(MessageConstants.TABLESEAT, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "id", Required = Required.Default)]
        public int id
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "state", Required = Required.Default)]
        public int state
        {
            get;
            set;
        }

        /// <summary>
        /// Reference type with no initializer, so player is null for any seat where it was never
        /// set.
        /// </summary>
        [JsonProperty(PropertyName = "player", Required = Required.Default)]
        public Player player
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "seatPlayerBalance", Required = Required.Default)]
        public long seatPlayerBalance
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "fbuid", Required = Required.Default)]
        public long fbuid
        {
            get;
            set;
        }
    }
}
