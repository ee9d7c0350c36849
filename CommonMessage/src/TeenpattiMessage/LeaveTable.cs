/*
 * Has no properties of its own beyond what AbstractMessage holds.
 */
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class LeaveTable : AbstractMessage
	{
		public LeaveTable ():  base ( 4194314  , 0L , 0L ) {
		}

	}
}
