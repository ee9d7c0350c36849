using Newtonsoft.Json;

namespace RummyMessage
{
	/// <summary>
	/// Sends the player back to the lobby. gplayerID names the player, and type, bootout and the
	/// two display flags set how the return is shown. Their values are not interpreted here.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class TakeToLobby : AbstractMessage
	{
		/// <summary>
		/// Identifier 6291480 lies outside the 6291468 to 6291472 table run.
		/// </summary>
		public TakeToLobby ():  base ( MessageConstants.TAKETOLOBBY  , 0L , 0L ) {
		}
		//<member data type='long' name='gplayerID'/>
		[JsonProperty(PropertyName = "gplayerID" , Required = Required.AllowNull)]
		public long gplayerID { get; set; }
		//<member data type='int' name='type'/>
		[JsonProperty(PropertyName = "type" , Required = Required.AllowNull)]
		public int type { get; set; }
		//<member data type='bool' name='bootout'/>
		[JsonProperty(PropertyName = "bootout" , Required = Required.AllowNull)]
		public bool bootout { get; set; }
		//<member data type='bool' name='isShowAdz'/>
		[JsonProperty(PropertyName = "isShowAdz" , Required = Required.AllowNull)]
		public bool isShowAdz { get; set; }
		//<member data type='bool' name='isMaximized'/>
		[JsonProperty(PropertyName = "isMaximized" , Required = Required.AllowNull)]
		public bool isMaximized { get; set; }

	}
}
