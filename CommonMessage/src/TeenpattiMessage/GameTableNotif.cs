/*
 * Carries a single notifType integer, the same field name that GamePlayNotif uses alongside its
 * player and pot data.
 */
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class GameTableNotif : AbstractMessage
	{
		public GameTableNotif ():  base ( 4194308  , 0L , 0L ) {
		}
		//<member data type='int' name='notifType'/>
		[JsonProperty(PropertyName = "notifType" , Required = Required.AllowNull)]
		public int notifType { get; set; }

	}
}
