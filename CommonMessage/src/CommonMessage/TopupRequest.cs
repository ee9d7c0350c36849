/*
 * Request message carrying only a long tournamentId, tagged with MessageConstants.TOPUPREQUEST.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class TopupRequest : AbstractMessage
	{
		
		public TopupRequest() : base(MessageConstants.TOPUPREQUEST,0L,0L)
		{
		}
        
		[JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
        public long tournamentId { get; set; } 
	}
}
