/*
 * Holds one long, stakeVal, under MessageConstants.STAKEUPDATEREQ; it has the same type as the
 * stake values in StakeUpdate.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class StakeUpdateReq : AbstractMessage
    {
        public StakeUpdateReq() : base(MessageConstants.STAKEUPDATEREQ, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "stakeVal", Required = Required.Default)]
        public long stakeVal { get; set; }
    }
}
