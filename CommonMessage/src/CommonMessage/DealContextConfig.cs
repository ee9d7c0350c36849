using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// A contextual deal (the PokerMessage class of the same name without its own code), with
	/// dealExpiryTime, the deal's lifetime in milliseconds.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class DealContextConfig : AbstractMessage
	{
		public DealContextConfig() : base(MessageConstants.DEALCONTEXTCONFIG, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "dealId", Required = Required.Default)]
		public int dealId { get; set; }

		[JsonProperty(PropertyName = "popType", Required = Required.Default)]
		public int popType { get; set; }

		[JsonProperty(PropertyName = "header", Required = Required.Default)]
		public string header { get; set; }

		[JsonProperty(PropertyName = "message", Required = Required.Default)]
		public string message { get; set; }

		[JsonProperty(PropertyName = "chipsType", Required = Required.Default)]
		public int chipsType { get; set; }

		/// <summary>
		/// chips and premiumChips are longs, so amounts above 2,147,483,647 fit.
		/// </summary>
		[JsonProperty(PropertyName = "chips", Required = Required.Default)]
		public long chips { get; set; }

		[JsonProperty(PropertyName = "premiumChips", Required = Required.Default)]
		public long premiumChips { get; set; }

		[JsonProperty(PropertyName = "price", Required = Required.Default)]
		public float price { get; set; }

		/// <summary>
		/// offerPrice is an int while price is a float, so the two differ in type.
		/// </summary>
		[JsonProperty(PropertyName = "offerPrice", Required = Required.Default)]
		public int offerPrice { get; set; }

		[JsonProperty(PropertyName = "badgeMessage", Required = Required.Default)]
		public string badgeMessage { get; set; }

		[JsonProperty(PropertyName = "autoCloser", Required = Required.Default)]
		public int autoCloser { get; set; }

		[JsonProperty(PropertyName = "gid", Required = Required.Default)]
		public int gid { get; set; }

		/// <summary>
		/// isShow is a plain bool, false on a new instance.
		/// </summary>
		[JsonProperty(PropertyName = "isShow", Required = Required.Default)]
		public bool isShow { get; set; }

		[JsonProperty(PropertyName = "prodId", Required = Required.Default)]
		public int prodId { get; set; }

		/// <summary>
		/// A long is needed: an int holds only 2,147,483,647 ms, about 24.8 days.
		/// </summary>
		[JsonProperty(PropertyName = "dealExpiryTime", Required = Required.Default)]
		public long dealExpiryTime { get; set; }
	}
}
