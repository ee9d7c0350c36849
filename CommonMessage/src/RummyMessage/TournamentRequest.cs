/*
 * Request carrying a game id and two flags, dealsRummy and knockOut.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class TournamentRequest : AbstractMessage
	{
		/// <summary>
		/// Unlike most RummyMessage types here, the code comes from CommonMessage.MessageConstants
		/// rather than MessageConstants. As with the others, the two zero longs go to
		/// AbstractMessage.
		/// </summary>
		public TournamentRequest ():  base ( CommonMessage.MessageConstants.TOURNAMENTREQUEST  , 0L , 0L ) {
		}
		//<member data type='int' name='gameId'/>
		[JsonProperty(PropertyName = "gameId" , Required = Required.AllowNull)]
		public int gameId { get; set; }
		//<member data type='bool' name='dealsRummy'/>
		[JsonProperty(PropertyName = "dealsRummy" , Required = Required.AllowNull)]
		public bool dealsRummy { get; set; }
		//<member data type='bool' name='knockOut'/>
		[JsonProperty(PropertyName = "knockOut" , Required = Required.AllowNull)]
		public bool knockOut { get; set; }

	}
}
