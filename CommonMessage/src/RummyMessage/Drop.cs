/*
 * Declares no properties and is identified only by its type code 6291459.
 */
using Newtonsoft.Json;

namespace RummyMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class Drop : AbstractMessage
    {
        public Drop() : base(6291459, 0, 0)
        {
        }
    }
}
