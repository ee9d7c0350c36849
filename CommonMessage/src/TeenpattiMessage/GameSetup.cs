using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	/// <summary>
	/// Round setup. playerSeq gives player ids in order, with the dealer, the starting pot and the
	/// game id.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class GameSetup : AbstractMessage
	{
		/// <summary>
		/// Identifier falls just before GameStatus's 4194323.
		/// </summary>
		public GameSetup ():  base ( 4194322  , 0L , 0L ) {
		}
		//<member data type='list' name='playerSeq' template='System.Int64' />
		[JsonProperty(PropertyName = "playerSeq" , Required = Required.AllowNull)]
		public  List<long> playerSeq { get; set; }
		//<member data type='long' name='dealer'/>
		[JsonProperty(PropertyName = "dealer" , Required = Required.AllowNull)]
		public long dealer { get; set; }
		//<member data type='long' name='potSize'/>
		[JsonProperty(PropertyName = "potSize" , Required = Required.AllowNull)]
		public long potSize { get; set; }
		//<member data type='bool' name='recon'/>
		[JsonProperty(PropertyName = "recon" , Required = Required.AllowNull)]
		public bool recon { get; set; }
		//<member data type='long' name='gameId'/>
		[JsonProperty(PropertyName = "gameId" , Required = Required.AllowNull)]
		public long gameId { get; set; }

	}
}
