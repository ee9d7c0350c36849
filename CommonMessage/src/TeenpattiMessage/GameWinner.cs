/*
 * Names a winning player by a long gplayerID and records chipsWon, which here is an int rather
 * than the long used for amounts elsewhere.
 */
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class GameWinner : AbstractMessage
	{
		public GameWinner ():  base ( 4194326  , 0L , 0L ) {
		}
		//<member data type='long' name='gplayerID'/>
		[JsonProperty(PropertyName = "gplayerID" , Required = Required.AllowNull)]
		public long gplayerID { get; set; }
		//<member data type='int' name='chipsWon'/>
		[JsonProperty(PropertyName = "chipsWon" , Required = Required.AllowNull)]
		public int chipsWon { get; set; }

	}
}
