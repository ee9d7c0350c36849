/*
 * Message naming a long tournamentId and an int gameId, serialized through JavaWrapper under
 * MessageConstants.SWITCHTRNTABLE.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class SwitchTrnTable : AbstractMessage
	{
		
		public SwitchTrnTable() : base(MessageConstants.SWITCHTRNTABLE,0L,0L)
		{
		}
        
		/// <summary>
		/// tournamentId is a long here, as in TopupRequest and TournamentDetails.
		/// </summary>
		[JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
        public long tournamentId { get; set; } 
        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set; } 
	}
}
