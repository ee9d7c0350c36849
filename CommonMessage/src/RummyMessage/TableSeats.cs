/*
 * Carries a list of TableSeat entries together with a recon flag, each stored under the key named
 * in its JsonProperty attribute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RummyMessage
{
	/// <summary>
	/// Serialization of this type goes through the JavaWrapper converter.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class TableSeats : AbstractMessage
	{
		public TableSeats ():  base ( MessageConstants.TABLESEATS  , 0L , 0L ) {
		}
		//<member data type='list' name='seats' template='RummyMessage.TableSeat' />
		[JsonProperty(PropertyName = "seats" , Required = Required.AllowNull)]
		public  List<RummyMessage.TableSeat> seats { get; set; }
		//<member data type='bool' name='recon'/>
		[JsonProperty(PropertyName = "recon" , Required = Required.AllowNull)]
		public bool recon { get; set; }

	}
}
