/*
 * Table state message with an integer state and an integer time difference, built with TABLESTATE
 * and converted through JavaWrapper.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class TableState : AbstractMessage
	{
		public TableState():base(MessageConstants.TABLESTATE, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "tableState", Required = Required.Default)]
		public int tableState { get; set; }
		
		[JsonProperty (PropertyName = "timeDiff", Required = Required.Default)]
		public int timeDiff { get; set; }
	}
}
