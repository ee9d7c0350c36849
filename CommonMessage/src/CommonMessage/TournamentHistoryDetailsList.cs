/*
 * Wraps a list of TournamentHistoryDetails entries under the trnDetails key as one message.
 */
namespace CommonMessage
{
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class TournamentHistoryDetailsList : AbstractMessage
	{
		
		/// <summary>
		/// Uses the TOURNAMENTHISTORYDETAILSLIST constant and two zero longs.
		/// </summary>
		public TournamentHistoryDetailsList() : base(MessageConstants.TOURNAMENTHISTORYDETAILSLIST,0L,0L)
		{
		}
        
		/// <summary>
		/// Stays null, not empty, unless set.
		/// </summary>
		[JsonProperty(PropertyName = "trnDetails", Required = Required.Default)]
        public List<TournamentHistoryDetails> trnDetails { get; set; } 
	}
}
