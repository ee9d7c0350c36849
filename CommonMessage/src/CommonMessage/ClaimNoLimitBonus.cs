using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// Claims the No Limit table bonus for a game group and chip type.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class ClaimNoLimitBonus : AbstractMessage
	{
		public ClaimNoLimitBonus() : base(MessageConstants.CLAIMNOLIMITBONUS, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "gid", Required = Required.Default)]
		public int gid { get; set; }

		[JsonProperty(PropertyName = "chipstype", Required = Required.Default)]
		public int chipstype { get; set; }
	}
}
