/*
 * Holds one long, potAmount, under code 6291494, which equals MessageConstants.JACKPOTWINNER, and
 * is serialized through JavaWrapper.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class JackpotWinner : AbstractMessage
    {
        public JackpotWinner() : base(6291494, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "potAmount", Required = Required.Default)]
        public long potAmount { get; set; }
    }
}
