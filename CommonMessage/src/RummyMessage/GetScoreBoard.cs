/*
 * A message with no fields of its own, built with code 6291499 (GETSCOREBOARD).
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class GetScoreBoard : AbstractMessage
    {
        public GetScoreBoard() : base(6291499, 0, 0)
        {
        }
    }
}
