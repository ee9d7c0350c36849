/*
 * Pairs a playing player's ID with an integer team number. GameSetup carries a list of these in
 * teamInfo.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class PlayerTeamInfo : AbstractMessage
	{
		public PlayerTeamInfo():base(MessageConstants.PLAYERTEAMINFO, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "playingPlayer", Required = Required.Default)]
		public long playingPlayer { get; set; }
		
		[JsonProperty (PropertyName = "team", Required = Required.Default)]
		public int team { get; set; }
	}
}
