/*
 * Game play notification carrying an integer notification type, the playing user's ID, the turn
 * time and time left, and a bid amount. It also holds the table cards as a list of strings and a
 * flag for whether the seventh card is trump. It is built with GAMEPLAYNOTIF and converted through
 * JavaWrapper, like the other messages here.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class GamePlayNotif : AbstractMessage
	{
		public GamePlayNotif():base(MessageConstants.GAMEPLAYNOTIF, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "notifType", Required = Required.Default)]
		public int notifType { get; set; }
		
		[JsonProperty (PropertyName = "playingUser", Required = Required.Default)]
		public long playingUser { get; set; }
		
		[JsonProperty (PropertyName = "turnTime", Required = Required.Default)]
		public int turnTime { get; set; }
		
		[JsonProperty (PropertyName = "timeLeft", Required = Required.Default)]
		public int timeLeft { get; set; }
		
		[JsonProperty (PropertyName = "bidAmount", Required = Required.Default)]
		public int bidAmount { get; set; }
		
		[JsonProperty (PropertyName = "tableCards", Required = Required.Default)]
		public List<string> tableCards { get; set; }
		
		[JsonProperty (PropertyName = "isSeventhCardTrump", Required = Required.Default)]
		public bool isSeventhCardTrump { get; set; }
	}
}
