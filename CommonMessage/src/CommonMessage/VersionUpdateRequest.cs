/*
 * Sends one 64-bit version number under the key "versionNo"; if it is never set, it goes out as
 * zero.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// The version number is 64-bit.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class VersionUpdateRequest : AbstractMessage
    {
        public VersionUpdateRequest() : base(MessageConstants.VERSIONUPDATEREQUEST, 0L, 0L)
        {
        }
        [JsonProperty(PropertyName = "versionNo", Required = Required.Default)]
        public long versionNo { get; set; }
    }
}
