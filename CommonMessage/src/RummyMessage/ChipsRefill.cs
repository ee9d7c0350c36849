/*
 * Declares no properties of its own; its type code 6291512 is all it adds.
 */
using Newtonsoft.Json;
using RummyMessage;

namespace RummyMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class ChipsRefill : AbstractMessage
    {
        public ChipsRefill() : base(6291512, 0, 0)
        {
        }
    }
}
