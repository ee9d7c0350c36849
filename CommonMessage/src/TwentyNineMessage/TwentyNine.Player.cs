/*
 * Player description nested inside TableSeat: a user ID, a login ID, integer status and level, a
 * 64-bit balance, an image URL string and a numeric fbuid. It is built with PLAYER and converted
 * through JavaWrapper, like the other messages here. TableSeat also carries an fbuid of its own
 * beside this one.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class Player : AbstractMessage
	{
		public Player():base(MessageConstants.PLAYER, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "userID", Required = Required.Default)]
		public long userID { get; set; }
		
		[JsonProperty (PropertyName = "loginID", Required = Required.Default)]
		public string loginID { get; set; }
		
		[JsonProperty (PropertyName = "status", Required = Required.Default)]
		public int status { get; set; }
		
		[JsonProperty (PropertyName = "level", Required = Required.Default)]
		public int level { get; set; }
		
		[JsonProperty (PropertyName = "balance", Required = Required.Default)]
		public long balance { get; set; }
		
		[JsonProperty (PropertyName = "imageURL", Required = Required.Default)]
		public string imageURL { get; set; }
		
		[JsonProperty (PropertyName = "fbuid", Required = Required.Default)]
		public long fbuid { get; set; }
	}
}
