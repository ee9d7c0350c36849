/*
 * Defines a popup message that carries a showPopUp integer, header and content text, a long
 * autoclosure value and a list of SwitchTableDetail entries as the offered choices.
 * Newtonsoft.Json maps each property to the key named in its JsonProperty attribute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RummyMessage
{
	/// <summary>
	/// Newtonsoft.Json hands the reading and writing of this type to the JavaWrapper converter
	/// instead of using its default handling.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class SwitchPopUpResponse : AbstractMessage
	{
		/// <summary>
		/// Passes the SWITCHPOPUPRESPONSE constant and two zero longs to AbstractMessage.
		/// </summary>
		public SwitchPopUpResponse ():  base ( MessageConstants.SWITCHPOPUPRESPONSE  , 0L , 0L ) {
		}
		//<member data type='int' name='showPopUp'/>
		[JsonProperty(PropertyName = "showPopUp" , Required = Required.AllowNull)]
		public int showPopUp { get; set; }
		//<member data type='string' name='header'/>
		[JsonProperty(PropertyName = "header" , Required = Required.AllowNull)]
		public  string header { get; set; }
		//<member data type='string' name='content'/>
		[JsonProperty(PropertyName = "content" , Required = Required.AllowNull)]
		public  string content { get; set; }
		//<member data type='long' name='autoclosure'/>
		[JsonProperty(PropertyName = "autoclosure" , Required = Required.AllowNull)]
		public long autoclosure { get; set; }
		//<member data type='list' name='availableSwitchOPtion' template='RummyMessage.SwitchTableDetail' />
		[JsonProperty(PropertyName = "availableSwitchOPtion" , Required = Required.AllowNull)]
		public  List<RummyMessage.SwitchTableDetail> availableSwitchOPtion { get; set; }

	}
}
