/*
 * Carries a long gplayerID, a long updateBal amount and an int seatId under message code 6291476,
 * converted through JavaWrapper.
 */
using Newtonsoft.Json;

namespace RummyMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class ChangeSeatBalance : AbstractMessage
    {
        public ChangeSeatBalance() : base(6291476, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "gplayerID", Required = Required.Default)]
        public long gplayerID
        {
            get;
            set;
        }

        /// <summary>
        /// Whether updateBal is a new total or a change is not decided here; the class only stores
        /// the 64-bit value.
        /// </summary>
        [JsonProperty(PropertyName = "updateBal", Required = Required.Default)]
        public long updateBal
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "seatId", Required = Required.Default)]
        public int seatId
        {
            get;
            set;
        }
    }
}
