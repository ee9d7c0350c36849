/*
 * Hand cards message listing the player's cards as strings, the seventh card as a string and the
 * trump suite as an integer. It is built with GAMEPLAYERHANDCARDS and converted through
 * JavaWrapper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class GamePlayerHandCards : AbstractMessage
	{
		public GamePlayerHandCards():base(MessageConstants.GAMEPLAYERHANDCARDS, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "playerHandCards", Required = Required.Default)]
		public List<string> playerHandCards { get; set; }
		
		[JsonProperty (PropertyName = "seventhCard", Required = Required.Default)]
		public string seventhCard { get; set; }
		
		[JsonProperty (PropertyName = "trumpSuite", Required = Required.Default)]
		public int trumpSuite { get; set; }
	}
}
