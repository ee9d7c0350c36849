using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// Login error; errorCode 1 logs the user out, errorInfo then holds a LimitFBDetails JSON.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class ErrorDet : AbstractMessage
	{
		public ErrorDet() : base(MessageConstants.ERRORDET, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "errorCode", Required = Required.Default)]
		public int errorCode { get; set; }

		[JsonProperty(PropertyName = "errorInfo", Required = Required.Default)]
		public string errorInfo { get; set; }
	}
}
