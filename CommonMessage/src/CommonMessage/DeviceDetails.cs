using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// The device part of AccountDetail.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class DeviceDetails : AbstractMessage
	{
		public DeviceDetails() : base(MessageConstants.DEVICEDETAILS, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "connectionType", Required = Required.Default)]
		public string connectionType { get; set; }

		/// <summary>
		/// blocked is a long, not a bool.
		/// </summary>
		[JsonProperty(PropertyName = "blocked", Required = Required.Default)]
		public long blocked { get; set; }

		[JsonProperty(PropertyName = "deviceId", Required = Required.Default)]
		public string deviceId { get; set; }

		/// <summary>
		/// idType goes with deviceId, and idType1 with deviceId1.
		/// </summary>
		[JsonProperty(PropertyName = "idType", Required = Required.Default)]
		public int idType { get; set; }

		[JsonProperty(PropertyName = "deviceId1", Required = Required.Default)]
		public string deviceId1 { get; set; }

		[JsonProperty(PropertyName = "idType1", Required = Required.Default)]
		public int idType1 { get; set; }

		[JsonProperty(PropertyName = "googleAdsId", Required = Required.Default)]
		public string googleAdsId { get; set; }

		/// <summary>
		/// A new instance has 0 for latitude and longitude, which is also a real position, so 0, 0
		/// does not show that the location is missing.
		/// </summary>
		[JsonProperty(PropertyName = "latitude", Required = Required.Default)]
		public double latitude { get; set; }

		[JsonProperty(PropertyName = "longitude", Required = Required.Default)]
		public double longitude { get; set; }

		/// <summary>
		/// The key is spelled platForm.
		/// </summary>
		[JsonProperty(PropertyName = "platForm", Required = Required.Default)]
		public string platForm { get; set; }

		[JsonProperty(PropertyName = "regKey", Required = Required.Default)]
		public string regKey { get; set; }

		[JsonProperty(PropertyName = "deviceMake", Required = Required.Default)]
		public string deviceMake { get; set; }

		/// <summary>
		/// version is text: compared as strings, "10" sorts before "9".
		/// </summary>
		[JsonProperty(PropertyName = "version", Required = Required.Default)]
		public string version { get; set; }

		[JsonProperty(PropertyName = "resolution", Required = Required.Default)]
		public string resolution { get; set; }

		[JsonProperty(PropertyName = "deviceModel", Required = Required.Default)]
		public string deviceModel { get; set; }

		[JsonProperty(PropertyName = "operatorName", Required = Required.Default)]
		public string operatorName { get; set; }
	}
}
