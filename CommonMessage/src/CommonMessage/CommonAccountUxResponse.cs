using System.Collections.Generic;
using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// Chips conversion rates between the games; type (CommonAccountUxType) picks the popup that shows them.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class CommonAccountUxResponse : AbstractMessage
	{
		public CommonAccountUxResponse() : base(MessageConstants.COMMONACCOUNTUXRESPONSE, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "type", Required = Required.Default)]
		public int type { get; set; }

		[JsonProperty(PropertyName = "chipsConversionList", Required = Required.Default)]
		public List<ChipsConversion> chipsConversionList { get; set; }
	}
}
