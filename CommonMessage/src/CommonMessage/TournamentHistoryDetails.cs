/*
 * One past tournament result with trnmntId, name, rank and a single PrizeDetails, the same prize
 * type TournamentDetails uses.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class TournamentHistoryDetails : AbstractMessage
	{
		
		public TournamentHistoryDetails() : base(MessageConstants.TOURNAMENTHISTORYDETAILS,0L,0L)
		{
		}
        
		/// <summary>
		/// The key here is trnmntId, not the tournamentId key of TournamentDetails, so code
		/// matching the two must map the names.
		/// </summary>
		[JsonProperty(PropertyName = "trnmntId", Required = Required.Default)]
        public long trnmntId { get; set; } 
        [JsonProperty(PropertyName = "name", Required = Required.Default)]
        public string name { get; set; } 
        [JsonProperty(PropertyName = "rank", Required = Required.Default)]
        public int rank { get; set; } 
        [JsonProperty(PropertyName = "prizeDetails", Required = Required.Default)]
        public PrizeDetails prizeDetails { get; set; } 
	}
}
