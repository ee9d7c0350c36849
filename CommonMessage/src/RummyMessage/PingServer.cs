/*
 * A message with no fields, holding only the code MessageConstants.PINGSERVER.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PingServer : AbstractMessage
    {
        public PingServer() : base(MessageConstants.PINGSERVER, 0, 0)
        {
        }
    }
}
