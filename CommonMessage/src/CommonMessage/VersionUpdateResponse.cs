/*
 * Describes a version update prompt: a status flag, a header, two content strings, a label, a link
 * and whether the prompt may be closed. Strings read as null and flags as false when their keys
 * are absent.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// When this flag is missing it reads as false.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class VersionUpdateResponse : AbstractMessage
    {
        public VersionUpdateResponse() : base(MessageConstants.VERSIONUPDATERESPONSE, 0L, 0L)
        {
        }
        [JsonProperty(PropertyName = "updateStatus", Required = Required.Default)]
        public bool updateStatus { get; set; }

        /// <summary>
        /// The text fields are independent strings, and any of them may be null if the server
        /// leaves its key out.
        /// </summary>
        [JsonProperty(PropertyName = "header", Required = Required.Default)]
        public string header { get; set; }

        [JsonProperty(PropertyName = "content1", Required = Required.Default)]
        public string content1 { get; set; }

        [JsonProperty(PropertyName = "content2", Required = Required.Default)]
        public string content2 { get; set; }

        [JsonProperty(PropertyName = "label", Required = Required.Default)]
        public string label { get; set; }

        /// <summary>
        /// The link string is passed through as given; nothing here checks its format.
        /// </summary>
        [JsonProperty(PropertyName = "url", Required = Required.Default)]
        public string url { get; set; }

        /// <summary>
        /// Defaults to false when absent.
        /// </summary>
        [JsonProperty(PropertyName = "closeEnabled", Required = Required.Default)]
        public bool closeEnabled { get; set; }
    }
}
