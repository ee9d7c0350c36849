/*
 * Wraps the list of TableSeat entries, built with TABLESEATS and converted through JavaWrapper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class TableSeats : AbstractMessage
	{
		public TableSeats():base(MessageConstants.TABLESEATS, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "seats", Required = Required.Default)]
		public List<TableSeat> seats { get; set; }
	}
}
