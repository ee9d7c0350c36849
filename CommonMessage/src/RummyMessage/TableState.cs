/*
 * Message with two integers, tableState and timeDiff, and no other payload.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
	/// <summary>
	/// Newtonsoft.Json routes this type through the JavaWrapper converter.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class TableState : AbstractMessage
	{
		/// <summary>
		/// The base receives TABLESTATE and two zero longs.
		/// </summary>
		public TableState ():  base ( MessageConstants.TABLESTATE  , 0L , 0L ) {
		}
		//<member data type='int' name='tableState'/>
		[JsonProperty(PropertyName = "tableState" , Required = Required.AllowNull)]
		public int tableState { get; set; }
		//<member data type='int' name='timeDiff'/>
		[JsonProperty(PropertyName = "timeDiff" , Required = Required.AllowNull)]
		public int timeDiff { get; set; }

	}
}
