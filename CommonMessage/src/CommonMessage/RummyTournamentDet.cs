/*
 * Details of one deals rummy tournament, the entries of TournamentResponse.dealsRummyDetList, read
 * and written as JSON through the JavaWrapper converter with each property bound to its named key.
 */
namespace CommonMessage
{
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class RummyTournamentDet : AbstractMessage
	{
		
		/// <summary>
		/// No two message classes here pass the same first number to the base constructor.
		/// </summary>
		public RummyTournamentDet() : base(MessageConstants.RUMMYTOURNAMENTDET,0L,0L)
		{
		}
        
		/// <summary>
		/// This and the other int properties below read as 0 when their key is absent.
		/// </summary>
		[JsonProperty(PropertyName = "templateId", Required = Required.Default)]
        public int templateId { get; set; } 
        /// <summary>
        /// A missing prizes key leaves the list null, not empty, so readers check for null before
        /// indexing.
        /// </summary>
        [JsonProperty(PropertyName = "prizes", Required = Required.Default)]
        public List<long> prizes { get; set; } 
        [JsonProperty(PropertyName = "noOfPlayers", Required = Required.Default)]
        public int noOfPlayers { get; set; } 
        [JsonProperty(PropertyName = "noOfDeals", Required = Required.Default)]
        public int noOfDeals { get; set; } 
        [JsonProperty(PropertyName = "minBuyIn", Required = Required.Default)]
        public int minBuyIn { get; set; } 
        [JsonProperty(PropertyName = "tournamentType", Required = Required.Default)]
        public int tournamentType { get; set; } 
	}
}
