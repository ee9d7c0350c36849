using Newtonsoft.Json;

namespace TeenpattiMessage
{
	/// <summary>
	/// Bet win report with points, amounts, a timer and a double multiplier. The multiplier is the
	/// only floating field in these messages, and customTag may be null.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class HBetWinAmount : AbstractMessage
	{
		/// <summary>
		/// Identifier is the highest shown in the teen patti group.
		/// </summary>
		public HBetWinAmount ():  base ( 4194347  , 0L , 0L ) {
		}
		//<member data type='bool' name='isHBetWinAmountChng'/>
		[JsonProperty(PropertyName = "isHBetWinAmountChng" , Required = Required.AllowNull)]
		public bool isHBetWinAmountChng { get; set; }
		//<member data type='int' name='statusPoints'/>
		[JsonProperty(PropertyName = "statusPoints" , Required = Required.AllowNull)]
		public int statusPoints { get; set; }
		//<member data type='int' name='totalStatusPoints'/>
		[JsonProperty(PropertyName = "totalStatusPoints" , Required = Required.AllowNull)]
		public int totalStatusPoints { get; set; }
		//<member data type='long' name='hWonAmt'/>
		[JsonProperty(PropertyName = "hWonAmt" , Required = Required.AllowNull)]
		public long hWonAmt { get; set; }
		//<member data type='long' name='hBetTimer'/>
		[JsonProperty(PropertyName = "hBetTimer" , Required = Required.AllowNull)]
		public long hBetTimer { get; set; }
		//<member data type='double' name='multiplier'/>
		[JsonProperty(PropertyName = "multiplier" , Required = Required.AllowNull)]
		public double multiplier { get; set; }
		//<member data type='int' name='maxStatusPts'/>
		[JsonProperty(PropertyName = "maxStatusPts" , Required = Required.AllowNull)]
		public int maxStatusPts { get; set; }
		//<member data type='bool' name='isFirstHBetWin'/>
		[JsonProperty(PropertyName = "isFirstHBetWin" , Required = Required.AllowNull)]
		public bool isFirstHBetWin { get; set; }
		//<member data type='bool' name='isMaxWinReach'/>
		[JsonProperty(PropertyName = "isMaxWinReach" , Required = Required.AllowNull)]
		public bool isMaxWinReach { get; set; }
		//<member data type='string' name='customTag'/>
		[JsonProperty(PropertyName = "customTag" , Required = Required.AllowNull)]
		public  string customTag { get; set; }
		//<member data type='long' name='maxHWonAmt'/>
		[JsonProperty(PropertyName = "maxHWonAmt" , Required = Required.AllowNull)]
		public long maxHWonAmt { get; set; }

	}
}
