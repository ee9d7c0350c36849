/*
 * Request message holding one integer variation type, built with VARIATIONSELECTREQUEST and
 * converted through JavaWrapper.
 */
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class VariationSelectRequest : AbstractMessage
	{
		public VariationSelectRequest():base(MessageConstants.VARIATIONSELECTREQUEST, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "variationType", Required = Required.Default)]
		public int variationType { get; set; }
	}
}
