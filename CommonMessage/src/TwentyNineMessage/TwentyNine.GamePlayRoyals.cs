/*
 * Message with no fields of its own, built with GAMEPLAYROYALS.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class GamePlayRoyals : AbstractMessage
	{
		public GamePlayRoyals():base(MessageConstants.GAMEPLAYROYALS, 0, 0)
		{
		}
	}
}
