using Newtonsoft.Json;

namespace RummyMessage
{
	/// <summary>
	/// One seat in TableSeats.seats. The player field is a nested object and may arrive as null, so
	/// read it only after a null check.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class TableSeat : AbstractMessage
	{
		/// <summary>
		/// This identifier follows TableState's. Changing it would break the match with what the
		/// server sends for this type.
		/// </summary>
		public TableSeat ():  base ( MessageConstants.TABLESEAT  , 0L , 0L ) {
		}
		//<member data type='int' name='id'/>
		[JsonProperty(PropertyName = "id" , Required = Required.AllowNull)]
		public int id { get; set; }
		//<member data type='int' name='state'/>
		[JsonProperty(PropertyName = "state" , Required = Required.AllowNull)]
		public int state { get; set; }
		//<member data type='class' name='player' template='RummyMessage.Player' />
		[JsonProperty(PropertyName = "player" , Required = Required.AllowNull)]
		public Player player { get; set; }
		//<member data type='long' name='seatPlayerBalance'/>
		[JsonProperty(PropertyName = "seatPlayerBalance" , Required = Required.AllowNull)]
		public long seatPlayerBalance { get; set; }
		//<member data type='long' name='fbuid'/>
		[JsonProperty(PropertyName = "fbuid" , Required = Required.AllowNull)]
		public long fbuid { get; set; }

	}
}
