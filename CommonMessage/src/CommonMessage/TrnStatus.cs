/*
 * Carries a single int status under the TRNSTATUS code. The meaning of each value is not defined
 * here.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TrnStatus : AbstractMessage
    {
        public TrnStatus() : base(MessageConstants.TRNSTATUS, 0L, 0L)
        {
        }
        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public int status { get; set; }
    }
}
