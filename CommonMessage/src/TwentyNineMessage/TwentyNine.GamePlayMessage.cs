/*
 * Card play message holding one card as a string and an autoPlay flag. It is built with
 * GAMEPLAYMESSAGE and converted through JavaWrapper.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class GamePlayMessage : AbstractMessage
	{
		public GamePlayMessage():base(MessageConstants.GAMEPLAYMESSAGE, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "card", Required = Required.Default)]
		public string card { get; set; }
		
		[JsonProperty (PropertyName = "autoPlay", Required = Required.Default)]
		public bool autoPlay { get; set; }
	}
}
