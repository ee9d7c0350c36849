/*
 * Asks for a player by a single gPlayerID, typed int here although other messages hold player ids
 * as long.
 */
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class GetPlayerInfo : AbstractMessage
	{
		public GetPlayerInfo ():  base ( 4194334  , 0L , 0L ) {
		}
		//<member data type='int' name='gPlayerID'/>
		[JsonProperty(PropertyName = "gPlayerID" , Required = Required.AllowNull)]
		public int gPlayerID { get; set; }

	}
}
