/*
 * Wraps a list of TableSeat entries under MessageConstants.TABLESEATS via JavaWrapper; the list is
 * null until assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class TableSeats : AbstractMessage
    {
        public TableSeats() : base(MessageConstants.TABLESEATS, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "seats", Required = Required.Default)]
        public List<TableSeat> seats
        {
            get;
            set;
        }
    }
}
