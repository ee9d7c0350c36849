/*
 * A TAKESEAT message with a single int seatID, the same type as the int id on TableSeat.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TakeSeat : AbstractMessage
    {
        public TakeSeat() : base(MessageConstants.TAKESEAT, 0, 0)
        {

        }

        [JsonProperty(PropertyName = "seatID", Required = Required.Default)]
        public int seatID { get; set; }
    }

}
