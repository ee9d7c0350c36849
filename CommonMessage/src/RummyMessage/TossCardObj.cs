/*
 * One entry of TossCard.tossCardArr, made of a long player id and a string card id.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class TossCardObj : AbstractMessage
	{
		/// <summary>
		/// Built with the TOSSCARDOBJ constant, so each list entry is a full AbstractMessage
		/// instance rather than a plain record.
		/// </summary>
		public TossCardObj ():  base ( MessageConstants.TOSSCARDOBJ  , 0L , 0L ) {
		}
		//<member data type='long' name='gPlayerID'/>
		[JsonProperty(PropertyName = "gPlayerID" , Required = Required.AllowNull)]
		public long gPlayerID { get; set; }
		//<member data type='string' name='cardId'/>
		[JsonProperty(PropertyName = "cardId" , Required = Required.AllowNull)]
		public  string cardId { get; set; }

	}
}
