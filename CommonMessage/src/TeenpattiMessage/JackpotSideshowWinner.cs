/*
 * Carries only potAmount, the same single field as JackpotWinner, so the two classes differ only
 * in the literal code passed to the base.
 */
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class JackpotSideshowWinner : AbstractMessage
	{
		public JackpotSideshowWinner ():  base ( 4194344  , 0L , 0L ) {
		}
		//<member data type='long' name='potAmount'/>
		[JsonProperty(PropertyName = "potAmount" , Required = Required.AllowNull)]
		public long potAmount { get; set; }

	}
}
