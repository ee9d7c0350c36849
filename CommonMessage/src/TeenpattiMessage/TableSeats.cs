/*
 * Wraps the seat list under the TABLESEATS code. Each entry is a TableSeat handled by the same
 * converter, and the list itself is null when the key is absent.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TableSeats : AbstractMessage
    {
        public TableSeats() : base(MessageConstants.TABLESEATS, 0, 0)
        {

        }

        [JsonProperty(PropertyName = "seats", Required = Required.Default)]
        public List<TableSeat> seats { get; set; }
    }
}
