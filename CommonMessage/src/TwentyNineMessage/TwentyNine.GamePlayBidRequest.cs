/*
 * Bid request message with one integer bid amount, built with GAMEPLAYBIDREQUEST and converted
 * through JavaWrapper.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class GamePlayBidRequest : AbstractMessage
	{
		public GamePlayBidRequest():base(MessageConstants.GAMEPLAYBIDREQUEST, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "bidAmount", Required = Required.Default)]
		public int bidAmount { get; set; }
	}
}
