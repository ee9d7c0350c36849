using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// Asks for the chips conversion info; type is a CommonAccountUxType value, or 0 on a first visit.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class CommonAccountUxRequest : AbstractMessage
	{
		public CommonAccountUxRequest() : base(MessageConstants.COMMONACCOUNTUXREQUEST, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "type", Required = Required.Default)]
		public int type { get; set; }
	}
}
