/*
 * Setup message describing a game: team entries per player, the dealer's ID, the boot amount, a
 * rake percentage as a double, and whether trump is revealed. It also carries a switch cost
 * multiplier, the bid range from minBid to maxBid, additional point and recon flags, and a
 * chips-to-system amount. It is built with GAMESETUP and converted through JavaWrapper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class GameSetup : AbstractMessage
	{
		public GameSetup():base(MessageConstants.GAMESETUP, 0, 0)
		{
		}
		/// <summary>
		/// Each entry is itself a PlayerTeamInfo message, pairing a player ID with an integer team
		/// number.
		/// </summary>
		[JsonProperty (PropertyName = "teamInfo", Required = Required.Default)]
		public List<PlayerTeamInfo> teamInfo { get; set; }
		
		[JsonProperty (PropertyName = "dealer", Required = Required.Default)]
		public long dealer { get; set; }
		
		[JsonProperty (PropertyName = "bootAmount", Required = Required.Default)]
		public long bootAmount { get; set; }
		
		[JsonProperty (PropertyName = "rakePercentage", Required = Required.Default)]
		public double rakePercentage { get; set; }
		
		[JsonProperty (PropertyName = "trumpRevealed", Required = Required.Default)]
		public bool trumpRevealed { get; set; }
		
		[JsonProperty (PropertyName = "switchCostMultiplier", Required = Required.Default)]
		public long switchCostMultiplier { get; set; }
		
		[JsonProperty (PropertyName = "minBid", Required = Required.Default)]
		public int minBid { get; set; }
		
		[JsonProperty (PropertyName = "maxBid", Required = Required.Default)]
		public int maxBid { get; set; }
		
		[JsonProperty (PropertyName = "additionalPoint", Required = Required.Default)]
		public bool additionalPoint { get; set; }
		
		[JsonProperty (PropertyName = "recon", Required = Required.Default)]
		public bool recon { get; set; }

		[JsonProperty (PropertyName = "chipsToSystem", Required = Required.Default)]
		public long chipsToSystem { get; set; }
	}
}
