/*
 * Take-to-lobby message carrying a game player ID, an integer type, and bootout and tournament
 * flags. Its constructor passes TAKETOLOBBY to AbstractMessage, and each property is tagged with
 * its JSON name for the JavaWrapper converter.
 */
using Newtonsoft.Json;

namespace TeenpattiMessage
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
		
		[JsonProperty (PropertyName = "tournament", Required = Required.Default)]
		public bool tournament { get; set; }
	}
}
