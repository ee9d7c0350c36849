/*
 * Trick winner message holding the winning game player's ID, an integer points value, an
 * additional-point flag and the winning card as a string. It is built with TRICKWINNER and
 * converted through JavaWrapper.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class TrickWinner : AbstractMessage
	{
		public TrickWinner():base(MessageConstants.TRICKWINNER, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "gPlayer", Required = Required.Default)]
		public long gPlayer { get; set; }
		
		[JsonProperty (PropertyName = "points", Required = Required.Default)]
		public int points { get; set; }
		
		[JsonProperty (PropertyName = "isAdditionalPoint", Required = Required.Default)]
		public bool isAdditionalPoint { get; set; }
		
		[JsonProperty (PropertyName = "winnerCard", Required = Required.Default)]
		public string winnerCard { get; set; }
	}
}
