using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	/// <summary>
	/// Turn prompt: which options are open, the allowed bets and the hand and joker cards as string
	/// ids. The list fields may be null. betAmounts holds longs while betAmountMultiplier is an
	/// int.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class GamePlayTurn : AbstractMessage
	{
		/// <summary>
		/// This is the lowest teen patti identifier shown.
		/// </summary>
		public GamePlayTurn ():  base ( 4194305  , 0L , 0L ) {
		}
		//<member data type='bool' name='blind'/>
		[JsonProperty(PropertyName = "blind" , Required = Required.AllowNull)]
		public bool blind { get; set; }
		//<member data type='bool' name='show'/>
		[JsonProperty(PropertyName = "show" , Required = Required.AllowNull)]
		public bool show { get; set; }
		//<member data type='bool' name='sideShow'/>
		[JsonProperty(PropertyName = "sideShow" , Required = Required.AllowNull)]
		public bool sideShow { get; set; }
		//<member data type='list' name='betAmounts' template='System.Int64' />
		[JsonProperty(PropertyName = "betAmounts" , Required = Required.AllowNull)]
		public  List<long> betAmounts { get; set; }
		//<member data type='long' name='time'/>
		[JsonProperty(PropertyName = "time" , Required = Required.AllowNull)]
		public long time { get; set; }
		//<member data type='list' name='playerHandCard' template='System.String' />
		[JsonProperty(PropertyName = "playerHandCard" , Required = Required.AllowNull)]
		public  List<string> playerHandCard { get; set; }
		//<member data type='int' name='betAmountMultiplier'/>
		[JsonProperty(PropertyName = "betAmountMultiplier" , Required = Required.AllowNull)]
		public int betAmountMultiplier { get; set; }
		//<member data type='bool' name='forceCardSee'/>
		[JsonProperty(PropertyName = "forceCardSee" , Required = Required.AllowNull)]
		public bool forceCardSee { get; set; }
		//<member data type='bool' name='lowBal'/>
		[JsonProperty(PropertyName = "lowBal" , Required = Required.AllowNull)]
		public bool lowBal { get; set; }
		//<member data type='bool' name='forceSideShow'/>
		[JsonProperty(PropertyName = "forceSideShow" , Required = Required.AllowNull)]
		public bool forceSideShow { get; set; }
		//<member data type='list' name='jokerCard' template='System.String' />
		[JsonProperty(PropertyName = "jokerCard" , Required = Required.AllowNull)]
		public  List<string> jokerCard { get; set; }
		//<member data type='list' name='jokerInHandCard' template='System.String' />
		[JsonProperty(PropertyName = "jokerInHandCard" , Required = Required.AllowNull)]
		public  List<string> jokerInHandCard { get; set; }
		//<member data type='bool' name='forceShowBtn'/>
		[JsonProperty(PropertyName = "forceShowBtn" , Required = Required.AllowNull)]
		public bool forceShowBtn { get; set; }
		//<member data type='long' name='forceShowHammers'/>
		[JsonProperty(PropertyName = "forceShowHammers" , Required = Required.AllowNull)]
		public long forceShowHammers { get; set; }

	}
}
