/*
 * Tells the receiver, through a single boolean, whether a video should be shown. It is tagged with
 * the VIDEOTOSHOWRESPONSE code.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class VideoToShowResponse : AbstractMessage
    {
        public VideoToShowResponse() : base(MessageConstants.VIDEOTOSHOWRESPONSE, 0L, 0L)
        {

        }

        /// <summary>
        /// A plain bool, so it reads false until set.
        /// </summary>
        [JsonProperty(PropertyName = "showVideo", Required = Required.Default)]
        public bool showVideo { get; set; }
    }
}
