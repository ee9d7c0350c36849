/*
 * A message of two ints, status and time, built with code 6291475, which equals
 * MessageConstants.GAMESTATUS, and serialized through JavaWrapper.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class GameStatus : AbstractMessage
    {
        public GameStatus() : base(6291475, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public int status { get; set; }

        [JsonProperty(PropertyName = "time", Required = Required.Default)]
        public int time { get; set; }
    }
}
