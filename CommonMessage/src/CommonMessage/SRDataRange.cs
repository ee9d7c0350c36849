/*
 * Entry of ScientificRevenueConfig.srDataRangeList that pairs a long lAmt and uAmt span with a
 * name, a type and a value.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class SRDataRange : AbstractMessage
	{
		
		public SRDataRange() : base(MessageConstants.SRDATARANGE,0L,0L)
		{
		}
        
		/// <summary>
		/// Nothing in this class checks that lAmt is at most uAmt; both bounds are stored exactly
		/// as received.
		/// </summary>
		[JsonProperty(PropertyName = "lAmt", Required = Required.Default)]
        public long lAmt { get; set; } 
        [JsonProperty(PropertyName = "uAmt", Required = Required.Default)]
        public long uAmt { get; set; } 
        [JsonProperty(PropertyName = "name", Required = Required.Default)]
        public string name { get; set; } 
        [JsonProperty(PropertyName = "type", Required = Required.Default)]
        public int type { get; set; } 
        [JsonProperty(PropertyName = "value", Required = Required.Default)]
        public int value { get; set; } 
	}
}
