/*
 * Carries one int seatID under MessageConstants.TAKESEAT via JavaWrapper; if unset, it reads as
 * seat 0.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class TakeSeat : AbstractMessage
    {
        public TakeSeat() : base(MessageConstants.TAKESEAT, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "seatID", Required = Required.Default)]
        public int seatID
        {
            get;
            set;
        }
    }
}
