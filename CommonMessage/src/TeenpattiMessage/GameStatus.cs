/*
 * Carries an int status and an int time. GamePlayTurn holds its time field as a long, but here it
 * is an int.
 */
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class GameStatus : AbstractMessage
	{
		public GameStatus ():  base ( 4194323  , 0L , 0L ) {
		}
		//<member data type='int' name='status'/>
		[JsonProperty(PropertyName = "status" , Required = Required.AllowNull)]
		public int status { get; set; }
		//<member data type='int' name='time'/>
		[JsonProperty(PropertyName = "time" , Required = Required.AllowNull)]
		public int time { get; set; }

	}
}
