using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// Asks for the free chips (invite friends) offer; reqType says where it was asked from.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class EarnChipsRequest : AbstractMessage
	{
		public EarnChipsRequest() : base(MessageConstants.EARNCHIPSREQUEST, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "gid", Required = Required.Default)]
		public int gid { get; set; }

		[JsonProperty(PropertyName = "reqType", Required = Required.Default)]
		public int reqType { get; set; }
	}
}
