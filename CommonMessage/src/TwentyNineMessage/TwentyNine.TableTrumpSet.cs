/*
 * Trump-set message with no fields of its own, built with TABLETRUMPSET.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class TableTrumpSet : AbstractMessage
	{
		public TableTrumpSet():base(MessageConstants.TABLETRUMPSET, 0, 0)
		{
		}
	}
}
