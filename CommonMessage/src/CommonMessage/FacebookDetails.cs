using System.Collections.Generic;
using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// The Facebook profile part of AccountDetail (empty ids for a guest).
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class FacebookDetails : AbstractMessage
	{
		public FacebookDetails() : base(MessageConstants.FACEBOOKDETAILS, 0L, 0L)
		{
		}

		/// <summary>
		/// fbUid is a long, so a new instance holds 0.
		/// </summary>
		[JsonProperty(PropertyName = "fbUid", Required = Required.Default)]
		public long fbUid { get; set; }

		[JsonProperty(PropertyName = "link", Required = Required.Default)]
		public string link { get; set; }

		[JsonProperty(PropertyName = "gender", Required = Required.Default)]
		public string gender { get; set; }

		[JsonProperty(PropertyName = "fName", Required = Required.Default)]
		public string fName { get; set; }

		[JsonProperty(PropertyName = "lName", Required = Required.Default)]
		public string lName { get; set; }

		/// <summary>
		/// education and work are null on a new instance, not empty; check them before iterating.
		/// </summary>
		[JsonProperty(PropertyName = "education", Required = Required.Default)]
		public List<Education> education { get; set; }

		[JsonProperty(PropertyName = "work", Required = Required.Default)]
		public List<Work> work { get; set; }

		[JsonProperty(PropertyName = "fbBusinessToken", Required = Required.Default)]
		public string fbBusinessToken { get; set; }
	}
}
