/*
 * Bid prompt message holding the minimum bid, whether passing is allowed, the playing player's ID,
 * and the turn time and time left as integers. It is built with GAMEPLAYBID and converted through
 * JavaWrapper.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class GamePlayBid : AbstractMessage
	{
		public GamePlayBid():base(MessageConstants.GAMEPLAYBID, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "minBid", Required = Required.Default)]
		public int minBid { get; set; }
		
		[JsonProperty (PropertyName = "isPassAllowed", Required = Required.Default)]
		public bool isPassAllowed { get; set; }
		
		[JsonProperty (PropertyName = "playingPlayer", Required = Required.Default)]
		public long playingPlayer { get; set; }
		
		[JsonProperty (PropertyName = "turnTime", Required = Required.Default)]
		public int turnTime { get; set; }
		
		[JsonProperty (PropertyName = "timeLeft", Required = Required.Default)]
		public int timeLeft { get; set; }
	}
}
