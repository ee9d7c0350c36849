/*
 * Lists TrnPlayerDet entries, each holding a player id, rank, status and chipsWon, alongside an
 * int trnStartTime and a tournamentType.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RummyMessage
{
	[JsonConverter(typeof(JavaWrapper))]

	public class TrnPlayerList : AbstractMessage
	{
		/// <summary>
		/// The base gets TRNPLAYERLIST from MessageConstants, not from
		/// CommonMessage.MessageConstants as the tournament request and response do.
		/// </summary>
		public TrnPlayerList ():  base ( MessageConstants.TRNPLAYERLIST  , 0L , 0L ) {
		}
		//<member data type='list' name='playerList' template='RummyMessage.TrnPlayerDet' />
		[JsonProperty(PropertyName = "playerList" , Required = Required.AllowNull)]
		public  List<RummyMessage.TrnPlayerDet> playerList { get; set; }
		//<member data type='int' name='trnStartTime'/>
		[JsonProperty(PropertyName = "trnStartTime" , Required = Required.AllowNull)]
		public int trnStartTime { get; set; }
		//<member data type='int' name='tournamentType'/>
		[JsonProperty(PropertyName = "tournamentType" , Required = Required.AllowNull)]
		public int tournamentType { get; set; }

	}
}
