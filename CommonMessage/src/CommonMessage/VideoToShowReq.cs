/*
 * Asks whether a video should be shown for one game, identified by a single 32-bit gameId.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// gameId defaults to zero when unset.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class VideoToShowReq : AbstractMessage
    {
        public VideoToShowReq() : base(MessageConstants.VIDEOTOSHOWREQ,0L,0L)
        {

        }

        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set;  }
    }
}
