/*
 * Message holding a single seatID, built with the TAKESEAT constant passed to the base
 * constructor.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class TakeSeat : AbstractMessage
	{
		public TakeSeat ():  base ( MessageConstants.TAKESEAT  , 0L , 0L ) {
		}
		//<member data type='int' name='seatID'/>
		[JsonProperty(PropertyName = "seatID" , Required = Required.AllowNull)]
		public int seatID { get; set; }

	}
}
