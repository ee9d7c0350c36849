using System.Collections.Generic;
using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// Contextual deals offered one after another; isPreviousDealFlush drops the deals stored before.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class DealList : AbstractMessage
	{
		public DealList() : base(MessageConstants.DEALLIST, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "DealContextList", Required = Required.Default)]
		public List<DealContextConfig> DealContextList { get; set; }

		[JsonProperty(PropertyName = "isPreviousDealFlush", Required = Required.Default)]
		public bool isPreviousDealFlush { get; set; }
	}
}
