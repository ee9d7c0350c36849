/*
 * Pairs a long lAmt and uAmt span with a float multiplier, the same lAmt and uAmt keys that
 * SRDataRange uses.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class StoreLPMultiplier : AbstractMessage
	{
		
		public StoreLPMultiplier() : base(MessageConstants.STORELPMULTIPLIER,0L,0L)
		{
		}
        
		[JsonProperty(PropertyName = "lAmt", Required = Required.Default)]
        public long lAmt { get; set; } 
        [JsonProperty(PropertyName = "uAmt", Required = Required.Default)]
        public long uAmt { get; set; } 
        /// <summary>
        /// multiplier is a float, so a value such as 1.1 is held only approximately.
        /// </summary>
        [JsonProperty(PropertyName = "multiplier", Required = Required.Default)]
        public float multiplier { get; set; } 
	}
}
