using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// Texts and images of the invite friends popup; bonusStatus 2 means the referral bonus was already claimed.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class EarnChipsResponse : AbstractMessage
	{
		public EarnChipsResponse() : base(MessageConstants.EARNCHIPSRESPONSE, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "subject", Required = Required.Default)]
		public string subject { get; set; }

		[JsonProperty(PropertyName = "content", Required = Required.Default)]
		public string content { get; set; }

		[JsonProperty(PropertyName = "image", Required = Required.Default)]
		public string image { get; set; }

		[JsonProperty(PropertyName = "textImage", Required = Required.Default)]
		public string textImage { get; set; }

		[JsonProperty(PropertyName = "bonusStatus", Required = Required.Default)]
		public int bonusStatus { get; set; }
	}
}
