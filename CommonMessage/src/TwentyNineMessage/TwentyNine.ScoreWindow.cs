/*
 * Score summary holding a list of PlayerScore entries, plus the target score and current score for
 * each of the blue and red teams, all as integers. It is built with SCOREWINDOW and converted
 * through JavaWrapper, so the nested PlayerScore entries use the same converter.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class ScoreWindow : AbstractMessage
	{
		public ScoreWindow():base(MessageConstants.SCOREWINDOW, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "playerScore", Required = Required.Default)]
		public List<PlayerScore> playerScore { get; set; }
		
		[JsonProperty (PropertyName = "blueTeamTargetScore", Required = Required.Default)]
		public int blueTeamTargetScore { get; set; }
		
		[JsonProperty (PropertyName = "redTeamTargetScore", Required = Required.Default)]
		public int redTeamTargetScore { get; set; }
		
		[JsonProperty (PropertyName = "blueTeamScore", Required = Required.Default)]
		public int blueTeamScore { get; set; }
		
		[JsonProperty (PropertyName = "redTeamScore", Required = Required.Default)]
		public int redTeamScore { get; set; }
	}
}
