using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// Asks the server for the timed lobby bonus of a game (gameId 0 is the main lobby).
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class Claim : AbstractMessage
	{
		public Claim() : base(MessageConstants.CLAIM, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
		public int gameId { get; set; }
	}
}
