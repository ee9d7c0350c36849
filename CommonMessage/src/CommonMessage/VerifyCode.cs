/*
 * Submits a string code together with a gid under the VERIFYCODE code.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class VerifyCode : AbstractMessage
    {
        public VerifyCode() : base(MessageConstants.VERIFYCODE, 0L, 0L)
        {
        }

        /// <summary>
        /// code is null until set, while gid reads 0.
        /// </summary>
        [JsonProperty(PropertyName = "code", Required = Required.Default)]
        public string code { get; set; }

        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public int gid { get; set; }
    }
}
