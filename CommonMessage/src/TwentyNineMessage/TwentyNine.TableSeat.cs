/*
 * One seat at a table: its integer ID and state, the seated Player message, the seat's own player
 * balance and an fbuid. It is built with TABLESEAT and converted through JavaWrapper, and
 * TableSeats holds a list of these.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class TableSeat : AbstractMessage
	{
		public TableSeat():base(MessageConstants.TABLESEAT, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "id", Required = Required.Default)]
		public int id { get; set; }
		
		[JsonProperty (PropertyName = "state", Required = Required.Default)]
		public int state { get; set; }
		
		[JsonProperty (PropertyName = "player", Required = Required.Default)]
		public Player player { get; set; }
		
		[JsonProperty (PropertyName = "seatPlayerBalance", Required = Required.Default)]
		public long seatPlayerBalance { get; set; }
		
		[JsonProperty (PropertyName = "fbuid", Required = Required.Default)]
		public long fbuid { get; set; }
	}
}
