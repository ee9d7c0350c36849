/*
 * Carries header, content and btnText strings plus a list of integers in gamesList.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RummyMessage
{
	/// <summary>
	/// gamesList is a reference type, so it can hold null where the int and long fields cannot.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class URUpgradeNUJ : AbstractMessage
	{
		/// <summary>
		/// Passes URUPGRADENUJ and two zero longs to AbstractMessage.
		/// </summary>
		public URUpgradeNUJ ():  base ( MessageConstants.URUPGRADENUJ  , 0L , 0L ) {
		}
		//<member data type='string' name='header'/>
		[JsonProperty(PropertyName = "header" , Required = Required.AllowNull)]
		public  string header { get; set; }
		//<member data type='string' name='content'/>
		[JsonProperty(PropertyName = "content" , Required = Required.AllowNull)]
		public  string content { get; set; }
		//<member data type='list' name='gamesList' template='System.Int32' />
		[JsonProperty(PropertyName = "gamesList" , Required = Required.AllowNull)]
		public  List<int> gamesList { get; set; }
		//<member data type='string' name='btnText'/>
		[JsonProperty(PropertyName = "btnText" , Required = Required.AllowNull)]
		public  string btnText { get; set; }

	}
}
