/*
 * A message with no fields whose only content is code 6291466 (LEAVETABLE).
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class LeaveTable : AbstractMessage
    {
        public LeaveTable() : base(6291466, 0, 0)
        {
        }
    }
}
