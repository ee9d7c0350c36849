/*
 * Score for one player, holding the player ID and an integer score. It is built with PLAYERSCORE,
 * and ScoreWindow carries a list of these.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class PlayerScore : AbstractMessage
	{
		public PlayerScore():base(MessageConstants.PLAYERSCORE, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "player", Required = Required.Default)]
		public long player { get; set; }
		
		[JsonProperty (PropertyName = "score", Required = Required.Default)]
		public int score { get; set; }
	}
}
