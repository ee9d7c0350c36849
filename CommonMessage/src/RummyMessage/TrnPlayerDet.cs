using Newtonsoft.Json;

namespace RummyMessage
{
	/// <summary>
	/// One tournament player entry: rank, status code and chips won. chipsWon is long, unlike
	/// GameWinner.chipsWon, which is an int.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class TrnPlayerDet : AbstractMessage
	{
		/// <summary>
		/// Identifier is one below TrnPlayerList, which holds a list of these.
		/// </summary>
		public TrnPlayerDet ():  base ( MessageConstants.TRNPLAYERDET  , 0L , 0L ) {
		}
		//<member data type='long' name='trnPlayer'/>
		[JsonProperty(PropertyName = "trnPlayer" , Required = Required.AllowNull)]
		public long trnPlayer { get; set; }
		//<member data type='int' name='rank'/>
		[JsonProperty(PropertyName = "rank" , Required = Required.AllowNull)]
		public int rank { get; set; }
		//<member data type='int' name='status'/>
		[JsonProperty(PropertyName = "status" , Required = Required.AllowNull)]
		public int status { get; set; }
		//<member data type='long' name='chipsWon'/>
		[JsonProperty(PropertyName = "chipsWon" , Required = Required.AllowNull)]
		public long chipsWon { get; set; }

	}
}
