/*
 * Setup message with a recon flag and an integer game ID, built with SETUP and converted through
 * JavaWrapper.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class Setup : AbstractMessage
	{
		public Setup():base(MessageConstants.SETUP, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "recon", Required = Required.Default)]
		public bool recon { get; set; }
		
		[JsonProperty (PropertyName = "gameId", Required = Required.Default)]
		public int gameId { get; set; }
	}
}
