using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// Result of a Claim; chipsStck 0 or less means no bonus was given.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class ClaimDetailResponse : AbstractMessage
	{
		public ClaimDetailResponse() : base(MessageConstants.CLAIMDETAILRESPONSE, 0L, 0L)
		{
		}

		/// <summary>
		/// The key is spelled chipsStck; keep the PropertyName as is if the property is renamed.
		/// </summary>
		[JsonProperty(PropertyName = "chipsStck", Required = Required.Default)]
		public long chipsStck { get; set; }

		[JsonProperty(PropertyName = "goldChips", Required = Required.Default)]
		public long goldChips { get; set; }

		[JsonProperty(PropertyName = "forceToken", Required = Required.Default)]
		public long forceToken { get; set; }

		/// <summary>
		/// Key and property are both spelled previodforceToken.
		/// </summary>
		[JsonProperty(PropertyName = "previodforceToken", Required = Required.Default)]
		public long previodforceToken { get; set; }

		[JsonProperty(PropertyName = "previousChips", Required = Required.Default)]
		public long previousChips { get; set; }

		/// <summary>
		/// multiplier is the only double here; the other amounts are longs.
		/// </summary>
		[JsonProperty(PropertyName = "multiplier", Required = Required.Default)]
		public double multiplier { get; set; }

		[JsonProperty(PropertyName = "statusPoint", Required = Required.Default)]
		public long statusPoint { get; set; }
	}
}
