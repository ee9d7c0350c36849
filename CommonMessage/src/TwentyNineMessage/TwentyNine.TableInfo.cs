/*
 * Table description holding the minimum and maximum buy-in, the minimum and maximum player counts
 * as integers, and a 64-bit table ID. It is built with TABLEINFO and converted through
 * JavaWrapper.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class TableInfo : AbstractMessage
	{
		public TableInfo():base(MessageConstants.TABLEINFO, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "minBuyin", Required = Required.Default)]
		public int minBuyin { get; set; }
		
		[JsonProperty (PropertyName = "maxBuyin", Required = Required.Default)]
		public int maxBuyin { get; set; }
		
		[JsonProperty (PropertyName = "minPlayer", Required = Required.Default)]
		public int minPlayer { get; set; }
		
		[JsonProperty (PropertyName = "maxPlayer", Required = Required.Default)]
		public int maxPlayer { get; set; }
		
		[JsonProperty (PropertyName = "tableId", Required = Required.Default)]
		public long tableId { get; set; }
	}
}
