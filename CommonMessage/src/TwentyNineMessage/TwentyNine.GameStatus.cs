/*
 * Status message with an integer status code and an integer time, built with GAMESTATUS and
 * converted through JavaWrapper.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class GameStatus : AbstractMessage
	{
		public GameStatus():base(MessageConstants.GAMESTATUS, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "status", Required = Required.Default)]
		public int status { get; set; }
		
		[JsonProperty (PropertyName = "time", Required = Required.Default)]
		public int time { get; set; }
	}
}
