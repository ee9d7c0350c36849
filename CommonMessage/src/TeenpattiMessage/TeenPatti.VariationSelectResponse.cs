/*
 * Variation-select response carrying the variation type, the boot amount and pot size as 64-bit
 * values, and a recon flag. It is built with VARIATIONSELECTRESPONSE and converted through
 * JavaWrapper.
 */
using Newtonsoft.Json;

namespace TeenpattiMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class VariationSelectResponse : AbstractMessage
	{
		public VariationSelectResponse():base(MessageConstants.VARIATIONSELECTRESPONSE, 0, 0)
		{
		}
		[JsonProperty (PropertyName = "variationType", Required = Required.Default)]
		public int variationType { get; set; }
		
		[JsonProperty (PropertyName = "bootAmount", Required = Required.Default)]
		public long bootAmount { get; set; }
		
		[JsonProperty (PropertyName = "potSize", Required = Required.Default)]
		public long potSize { get; set; }

		[JsonProperty (PropertyName = "recon", Required = Required.Default)]
		public bool recon { get; set; }

	}
}
