/*
 * Take-to-lobby message with a game player ID, an integer type and a bootout flag. Unlike the
 * TeenPatti message of the same name, it has no tournament flag.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class TakeToLobby : AbstractMessage
	{
		public TakeToLobby():base(MessageConstants.TAKETOLOBBY, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "gplayerID", Required = Required.Default)]
		public long gplayerID { get; set; }
		
		[JsonProperty (PropertyName = "type", Required = Required.Default)]
		public int type { get; set; }
		
		[JsonProperty (PropertyName = "bootout", Required = Required.Default)]
		public bool bootout { get; set; }
	}
}
