/*
 * Lists the user's playable cards as strings along with a showTrump flag. It is built with
 * USERCARDOPTIONS and converted through JavaWrapper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class UserCardOptions : AbstractMessage
	{
		public UserCardOptions():base(MessageConstants.USERCARDOPTIONS, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "playableCards", Required = Required.Default)]
		public List<string> playableCards { get; set; }
		
		[JsonProperty (PropertyName = "showTrump", Required = Required.Default)]
		public bool showTrump { get; set; }
		
		
	}
}
