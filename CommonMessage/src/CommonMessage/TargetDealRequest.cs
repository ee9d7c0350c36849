/*
 * Request message carrying a dealId and a gid, the same keys TargetDealConfigResponse uses, under
 * MessageConstants.TARGETDEALREQUEST.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class TargetDealRequest : AbstractMessage
	{
		
		public TargetDealRequest() : base(MessageConstants.TARGETDEALREQUEST,0L,0L)
		{
		}
        
		[JsonProperty(PropertyName = "dealId", Required = Required.Default)]
        public int dealId { get; set; } 
        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public int gid { get; set; } 
	}
}
