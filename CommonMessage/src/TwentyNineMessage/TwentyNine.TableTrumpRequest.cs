/*
 * Trump request message carrying one integer trump symbol, built with TABLETRUMPREQUEST and
 * converted through JavaWrapper.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class TableTrumpRequest : AbstractMessage
	{
		public TableTrumpRequest():base(MessageConstants.TABLETRUMPREQUEST, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "trumpSymbol", Required = Required.Default)]
		public int trumpSymbol { get; set; }
	}
}
