using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// Server maintenance notice; duration is the time left in milliseconds, counted down by the maintenance popup.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class DownTimePage : AbstractMessage
	{
		public DownTimePage() : base(MessageConstants.DOWNTIMEPAGE, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "duration", Required = Required.Default)]
		public long duration { get; set; }
	}
}
