/*
 * Pairs a list of TossCardObj entries, each a player id with a card id, with the long id held in
 * tossWinnerId.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RummyMessage
{
	/// <summary>
	/// Each TossCardObj in the list also carries its own JavaWrapper attribute.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class TossCard : AbstractMessage
	{
		public TossCard ():  base ( MessageConstants.TOSSCARD  , 0L , 0L ) {
		}
		//<member data type='list' name='tossCardArr' template='RummyMessage.TossCardObj' />
		[JsonProperty(PropertyName = "tossCardArr" , Required = Required.AllowNull)]
		public  List<RummyMessage.TossCardObj> tossCardArr { get; set; }
		//<member data type='long' name='tossWinnerId'/>
		[JsonProperty(PropertyName = "tossWinnerId" , Required = Required.AllowNull)]
		public long tossWinnerId { get; set; }

	}
}
