/*
 * Answers a code check with the code string, a 32-bit chip count, a status and a forceToken value,
 * all plain JSON fields.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// Chips here are 32-bit, unlike the 64-bit chip fields elsewhere.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class VerifyCodeResponse : AbstractMessage
    {
        public VerifyCodeResponse() : base(MessageConstants.VERIFYCODERESPONSE, 0L, 0L)
        {
        }

        [JsonProperty(PropertyName = "code", Required = Required.Default)]
        public string code { get; set; }

        [JsonProperty(PropertyName = "chips", Required = Required.Default)]
        public int chips { get; set; }

        /// <summary>
        /// An integer status that reads as zero when the key is absent, so zero cannot mark a
        /// separate outcome.
        /// </summary>
        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public int status { get; set; }

        /// <summary>
        /// Held as an int, not a bool; reads as zero when absent.
        /// </summary>
        [JsonProperty(PropertyName = "forceToken", Required = Required.Default)]
        public int forceToken { get; set; }
    }
}
