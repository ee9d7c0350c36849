using Newtonsoft.Json;

namespace TeenpattiMessage
{
	/// <summary>
	/// Changes one seat's balance. The seat is given both by player id and by seatId.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class ChangeSeatBalance : AbstractMessage
	{
		/// <summary>
		/// Identifier must stay unique within the 4194xxx group.
		/// </summary>
		public ChangeSeatBalance ():  base ( 4194324  , 0L , 0L ) {
		}
		//<member data type='long' name='gplayerID'/>
		[JsonProperty(PropertyName = "gplayerID" , Required = Required.AllowNull)]
		public long gplayerID { get; set; }
		//<member data type='long' name='updateBal'/>
		[JsonProperty(PropertyName = "updateBal" , Required = Required.AllowNull)]
		public long updateBal { get; set; }
		//<member data type='int' name='seatId'/>
		[JsonProperty(PropertyName = "seatId" , Required = Required.AllowNull)]
		public int seatId { get; set; }
		//<member data type='long' name='forceTokens'/>
		[JsonProperty(PropertyName = "forceTokens" , Required = Required.AllowNull)]
		public long forceTokens { get; set; }

	}
}
