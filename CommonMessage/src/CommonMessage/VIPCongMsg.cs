using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// Purchase amounts are 64-bit.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class VIPCongMsg : AbstractMessage
    {
        public VIPCongMsg() : base(MessageConstants.VIPCONGMSG, 0L, 0L)
        {
        }

        /// <summary>
        /// Amount of currency for which chips were bought during the VIP Deal
        /// </summary>
        [JsonProperty(PropertyName = "purchaseAmt", Required = Required.Default)]
        public long purchaseAmt { get; set; }

        /// <summary>
        /// Extra chips gained post VIP deal purchase.
        /// </summary>
        [JsonProperty(PropertyName = "extraChips", Required = Required.Default)]
        public long extraChips { get; set; }
    }
}
