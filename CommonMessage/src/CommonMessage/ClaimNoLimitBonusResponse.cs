using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// State of the No Limit bonus: gcount games left until the next bonus of chips; showpopup is cleared on the client once the popup was shown.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class ClaimNoLimitBonusResponse : AbstractMessage
	{
		public ClaimNoLimitBonusResponse() : base(MessageConstants.CLAIMNOLIMITBONUSRESPONSE, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "nolimitBonusEnabled", Required = Required.Default)]
		public bool nolimitBonusEnabled { get; set; }

		[JsonProperty(PropertyName = "bonusEnable", Required = Required.Default)]
		public bool bonusEnable { get; set; }

		[JsonProperty(PropertyName = "gcount", Required = Required.Default)]
		public int gcount { get; set; }

		[JsonProperty(PropertyName = "chips", Required = Required.Default)]
		public long chips { get; set; }

		[JsonProperty(PropertyName = "showpopup", Required = Required.Default)]
		public bool showpopup { get; set; }
	}
}
