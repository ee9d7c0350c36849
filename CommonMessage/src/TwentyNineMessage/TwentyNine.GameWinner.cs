/*
 * Message listing the winners' player IDs as 64-bit values, built with GAMEWINNER and converted
 * through JavaWrapper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class GameWinner : AbstractMessage
	{
		public GameWinner():base(MessageConstants.GAMEWINNER, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "winners", Required = Required.Default)]
		public List<long> winners { get; set; }
	}
}
