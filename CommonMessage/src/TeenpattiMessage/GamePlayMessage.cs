/*
 * Holds an actionType integer and a long betAmount for a play action.
 */
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class GamePlayMessage : AbstractMessage
	{
		/// <summary>
		/// Changing this literal changes the code that every GamePlayMessage passes to
		/// AbstractMessage.
		/// </summary>
		public GamePlayMessage ():  base ( 4194306  , 0L , 0L ) {
		}
		//<member data type='int' name='actionType'/>
		[JsonProperty(PropertyName = "actionType" , Required = Required.AllowNull)]
		public int actionType { get; set; }
		//<member data type='long' name='betAmount'/>
		[JsonProperty(PropertyName = "betAmount" , Required = Required.AllowNull)]
		public long betAmount { get; set; }

	}
}
