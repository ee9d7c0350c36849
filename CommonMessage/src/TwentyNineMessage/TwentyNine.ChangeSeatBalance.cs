/*
 * Message carrying a seat ID, a game player ID and an updated 64-bit balance. It is built with
 * CHANGESEATBALANCE and converted through JavaWrapper.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class ChangeSeatBalance : AbstractMessage
	{
		public ChangeSeatBalance():base(MessageConstants.CHANGESEATBALANCE, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "gplayerID", Required = Required.Default)]
		public long gplayerID { get; set; }
		
		[JsonProperty (PropertyName = "updateBal", Required = Required.Default)]
		public long updateBal { get; set; }
		
		[JsonProperty (PropertyName = "seatId", Required = Required.Default)]
		public int seatId { get; set; }
	}
}
