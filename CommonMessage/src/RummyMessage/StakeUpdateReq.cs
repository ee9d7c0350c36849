using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class StakeUpdateReq : AbstractMessage
    {
        /// <summary>
        /// The type code must stay equal to MessageConstants.STAKEUPDATEREQ.
        /// </summary>
        public StakeUpdateReq() : base(6291502, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "stakeVal", Required = Required.Default)]
        public long stakeVal { get; set; }
    }
}
