/*
 * Full description of one tournament: its identity (tournamentId, tournamentNo, name), its time
 * values (startTime, endTime, timeLeft), entry cost, player count, images, and nested prize data
 * as a list of TournamentTierDetails, one cumulative PrizeDetails and a list of PrizeDetails.
 * TournamentHistoryDetails uses the same PrizeDetails type for a single past result.
 */
namespace CommonMessage
{
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class TournamentDetails : AbstractMessage
	{
		
		public TournamentDetails() : base(MessageConstants.TOURNAMENTDETAILS,0L,0L)
		{
		}
        
		[JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
        public long tournamentId { get; set; } 
        [JsonProperty(PropertyName = "tournamentNo", Required = Required.Default)]
        public int tournamentNo { get; set; } 
        [JsonProperty(PropertyName = "limitType", Required = Required.Default)]
        public int limitType { get; set; } 
        [JsonProperty(PropertyName = "name", Required = Required.Default)]
        public string name { get; set; } 
        [JsonProperty(PropertyName = "imageUrl", Required = Required.Default)]
        public string imageUrl { get; set; } 
        /// <summary>
        /// startTime, endTime and timeLeft are independent fields; nothing in this class derives
        /// timeLeft from the other two or keeps them consistent.
        /// </summary>
        [JsonProperty(PropertyName = "startTime", Required = Required.Default)]
        public long startTime { get; set; } 
        [JsonProperty(PropertyName = "endTime", Required = Required.Default)]
        public long endTime { get; set; } 
        [JsonProperty(PropertyName = "timeLeft", Required = Required.Default)]
        public long timeLeft { get; set; } 
        /// <summary>
        /// entryFee is an int while entryFeeInRegChips is a long, and entryFeeChipType is a
        /// separate int whose values this class does not define.
        /// </summary>
        [JsonProperty(PropertyName = "entryFee", Required = Required.Default)]
        public int entryFee { get; set; } 
        [JsonProperty(PropertyName = "noOfPlayers", Required = Required.Default)]
        public int noOfPlayers { get; set; } 
        /// <summary>
        /// tierDetails, cumPrizeDetails and prizeList are null until set, so callers must check
        /// them before use.
        /// </summary>
        [JsonProperty(PropertyName = "tierDetails", Required = Required.Default)]
        public List<TournamentTierDetails> tierDetails { get; set; } 
        [JsonProperty(PropertyName = "cumPrizeDetails", Required = Required.Default)]
        public PrizeDetails cumPrizeDetails { get; set; } 
        [JsonProperty(PropertyName = "prizeList", Required = Required.Default)]
        public List<PrizeDetails> prizeList { get; set; } 
        [JsonProperty(PropertyName = "specialImage", Required = Required.Default)]
        public string specialImage { get; set; } 
        [JsonProperty(PropertyName = "isSpecialTournament", Required = Required.Default)]
        public bool isSpecialTournament { get; set; } 
        [JsonProperty(PropertyName = "prizeSpecialImage", Required = Required.Default)]
        public string prizeSpecialImage { get; set; } 
        [JsonProperty(PropertyName = "entryFeeInRegChips", Required = Required.Default)]
        public long entryFeeInRegChips { get; set; } 
        [JsonProperty(PropertyName = "entryFeeChipType", Required = Required.Default)]
        public int entryFeeChipType { get; set; } 
	}
}
