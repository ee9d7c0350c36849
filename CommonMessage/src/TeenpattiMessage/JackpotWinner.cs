/*
 * Carries a single long potAmount, the same payload as JackpotSideshowWinner but under its own
 * literal code.
 */
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class JackpotWinner : AbstractMessage
	{
		public JackpotWinner ():  base ( 4194342  , 0L , 0L ) {
		}
		//<member data type='long' name='potAmount'/>
		[JsonProperty(PropertyName = "potAmount" , Required = Required.AllowNull)]
		public long potAmount { get; set; }

	}
}
