/*
 * Message with one showRoyals flag, built with SHOWROYALS and converted through JavaWrapper.
 */
using Newtonsoft.Json;

namespace TwentyNineMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class ShowRoyals : AbstractMessage
	{
		public ShowRoyals():base(MessageConstants.SHOWROYALS, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "showRoyals", Required = Required.Default)]
		public bool showRoyals { get; set; }
	}
}
