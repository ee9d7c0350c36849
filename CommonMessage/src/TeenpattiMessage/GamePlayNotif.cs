using Newtonsoft.Json;

namespace TeenpattiMessage
{
	/// <summary>
	/// Result of a play step: who acted, against whom, the bet, the new pot and the timeouts for
	/// the next step. recon marks a resend.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class GamePlayNotif : AbstractMessage
	{
		/// <summary>
		/// Identifier comes just after GamePlayMessage's.
		/// </summary>
		public GamePlayNotif ():  base ( 4194307  , 0L , 0L ) {
		}
		//<member data type='int' name='notifType'/>
		[JsonProperty(PropertyName = "notifType" , Required = Required.AllowNull)]
		public int notifType { get; set; }
		//<member data type='long' name='playingUser'/>
		[JsonProperty(PropertyName = "playingUser" , Required = Required.AllowNull)]
		public long playingUser { get; set; }
		//<member data type='long' name='opponentUser'/>
		[JsonProperty(PropertyName = "opponentUser" , Required = Required.AllowNull)]
		public long opponentUser { get; set; }
		//<member data type='long' name='betAmount'/>
		[JsonProperty(PropertyName = "betAmount" , Required = Required.AllowNull)]
		public long betAmount { get; set; }
		//<member data type='long' name='potSize'/>
		[JsonProperty(PropertyName = "potSize" , Required = Required.AllowNull)]
		public long potSize { get; set; }
		//<member data type='int' name='playTimeout'/>
		[JsonProperty(PropertyName = "playTimeout" , Required = Required.AllowNull)]
		public int playTimeout { get; set; }
		//<member data type='int' name='sideShowTimeout'/>
		[JsonProperty(PropertyName = "sideShowTimeout" , Required = Required.AllowNull)]
		public int sideShowTimeout { get; set; }
		//<member data type='bool' name='recon'/>
		[JsonProperty(PropertyName = "recon" , Required = Required.AllowNull)]
		public bool recon { get; set; }
		//<member data type='long' name='jackpotValue'/>
		[JsonProperty(PropertyName = "jackpotValue" , Required = Required.AllowNull)]
		public long jackpotValue { get; set; }

	}
}
