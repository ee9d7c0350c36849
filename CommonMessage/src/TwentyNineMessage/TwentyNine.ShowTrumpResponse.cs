/*
 * Show-trump response carrying the turn time, the trump suite as an integer, the seventh card as a
 * string and the bid winner's ID. It is built with SHOWTRUMPRESPONSE and converted through
 * JavaWrapper.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class ShowTrumpResponse : AbstractMessage
	{
		public ShowTrumpResponse():base(MessageConstants.SHOWTRUMPRESPONSE, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "turnTime", Required = Required.Default)]
		public int turnTime { get; set; }
		
		[JsonProperty (PropertyName = "trumpSuite", Required = Required.Default)]
		public int trumpSuite { get; set; }
		
		[JsonProperty (PropertyName = "seventhCard", Required = Required.Default)]
		public string seventhCard { get; set; }
		
		[JsonProperty (PropertyName = "bidWinner", Required = Required.Default)]
		public long bidWinner { get; set; }
	}
}
