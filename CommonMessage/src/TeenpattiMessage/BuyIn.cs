/*
 * Carries one long buyinAmount. Unlike the Rummy messages, its base code is a numeric literal
 * rather than a MessageConstants entry.
 */
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class BuyIn : AbstractMessage
	{
		public BuyIn ():  base ( 4194313  , 0L , 0L ) {
		}
		//<member data type='long' name='buyinAmount'/>
		[JsonProperty(PropertyName = "buyinAmount" , Required = Required.AllowNull)]
		public long buyinAmount { get; set; }

	}
}
