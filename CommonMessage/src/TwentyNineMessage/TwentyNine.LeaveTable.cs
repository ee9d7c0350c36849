/*
 * Leave-table message with no fields of its own, built with LEAVETABLE.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class LeaveTable : AbstractMessage
	{
		public LeaveTable():base(MessageConstants.LEAVETABLE, 0, 0)
		{
		}
	}
}
