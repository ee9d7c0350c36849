/*
 * Show-trump request with no fields of its own, built with SHOWTRUMPREQUEST.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class ShowTrumpRequest : AbstractMessage
	{
		public ShowTrumpRequest():base(MessageConstants.SHOWTRUMPREQUEST, 0, 0)
		{
		}
		
	}
}
