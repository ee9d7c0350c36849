using Newtonsoft.Json;

namespace RummyMessage
{
	/// <summary>
	/// Table settings. Buy-in bounds are int here, while balances and jackpot values in other
	/// messages are long. Amounts larger than int range cannot travel in minBuyin or maxBuyin
	/// without changing this field type on both ends.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class TableInfo : AbstractMessage
	{
		/// <summary>
		/// Table messages use a run of identifiers: TakeSeat 6291468, TableInfo 6291469, TableSeats
		/// 6291470, TableState 6291471 and TableSeat 6291472. A new message must take a value
		/// outside this run.
		/// </summary>
		public TableInfo ():  base ( MessageConstants.TABLEINFO  , 0L , 0L ) {
		}
		//<member data type='int' name='maxPlayer'/>
		[JsonProperty(PropertyName = "maxPlayer" , Required = Required.AllowNull)]
		public int maxPlayer { get; set; }
		//<member data type='int' name='minBuyin'/>
		[JsonProperty(PropertyName = "minBuyin" , Required = Required.AllowNull)]
		public int minBuyin { get; set; }
		//<member data type='int' name='maxBuyin'/>
		[JsonProperty(PropertyName = "maxBuyin" , Required = Required.AllowNull)]
		public int maxBuyin { get; set; }
		//<member data type='long' name='tableID'/>
		[JsonProperty(PropertyName = "tableID" , Required = Required.AllowNull)]
		public long tableID { get; set; }
		//<member data type='int' name='noOfCards'/>
		[JsonProperty(PropertyName = "noOfCards" , Required = Required.AllowNull)]
		public int noOfCards { get; set; }
		//<member data type='int' name='gameNo'/>
		[JsonProperty(PropertyName = "gameNo" , Required = Required.AllowNull)]
		public int gameNo { get; set; }
		//<member data type='int' name='templateId'/>
		[JsonProperty(PropertyName = "templateId" , Required = Required.AllowNull)]
		public int templateId { get; set; }
		//<member data type='bool' name='premium'/>
		[JsonProperty(PropertyName = "premium" , Required = Required.AllowNull)]
		public bool premium { get; set; }
		//<member data type='bool' name='jackpotEnabled'/>
		[JsonProperty(PropertyName = "jackpotEnabled" , Required = Required.AllowNull)]
		public bool jackpotEnabled { get; set; }
		//<member data type='long' name='jackpotValue'/>
		[JsonProperty(PropertyName = "jackpotValue" , Required = Required.AllowNull)]
		public long jackpotValue { get; set; }
		//<member data type='bool' name='isNUJ'/>
		[JsonProperty(PropertyName = "isNUJ" , Required = Required.AllowNull)]
		public bool isNUJ { get; set; }
		//<member data type='bool' name='dropDisabled'/>
		[JsonProperty(PropertyName = "dropDisabled" , Required = Required.AllowNull)]
		public bool dropDisabled { get; set; }
		//<member data type='bool' name='multipleTable'/>
		[JsonProperty(PropertyName = "multipleTable" , Required = Required.AllowNull)]
		public bool multipleTable { get; set; }
		//<member data type='int' name='tableType'/>
		[JsonProperty(PropertyName = "tableType" , Required = Required.AllowNull)]
		public int tableType { get; set; }
		//<member data type='bool' name='megaBonusEnabled'/>
		[JsonProperty(PropertyName = "megaBonusEnabled" , Required = Required.AllowNull)]
		public bool megaBonusEnabled { get; set; }

	}
}
