/*
 * Response carrying a game id, a tournament type, an itemToShow integer and a list of
 * RummyTournamentDet entries under the key dealsRummyDetList.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RummyMessage
{
	/// <summary>
	/// JSON conversion runs through JavaWrapper, as with every message type here.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class TournamentResponse : AbstractMessage
	{
		/// <summary>
		/// The constant comes from CommonMessage.MessageConstants, the same source
		/// TournamentRequest uses.
		/// </summary>
		public TournamentResponse ():  base ( CommonMessage.MessageConstants.TOURNAMENTRESPONSE  , 0L , 0L ) {
		}
		//<member data type='int' name='gameId'/>
		[JsonProperty(PropertyName = "gameId" , Required = Required.AllowNull)]
		public int gameId { get; set; }
		//<member data type='int' name='tournamentType'/>
		[JsonProperty(PropertyName = "tournamentType" , Required = Required.AllowNull)]
		public int tournamentType { get; set; }
		//<member data type='int' name='itemToShow'/>
		[JsonProperty(PropertyName = "itemToShow" , Required = Required.AllowNull)]
		public int itemToShow { get; set; }
		//<member data type='list' name='dealsRummyDetList' template='RummyTournamentDet' />
		[JsonProperty(PropertyName = "dealsRummyDetList" , Required = Required.AllowNull)]
		public  List<RummyTournamentDet> dealsRummyDetList { get; set; }

	}
}
