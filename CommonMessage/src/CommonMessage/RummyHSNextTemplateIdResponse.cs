/*
 * Message carrying a gameId paired with a nextTemplateId, serialized through the JavaWrapper
 * converter and tagged for the base class with MessageConstants.RUMMYHSNEXTTEMPLATEIDRESPONSE.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class RummyHSNextTemplateIdResponse : AbstractMessage
	{
		
		public RummyHSNextTemplateIdResponse() : base(MessageConstants.RUMMYHSNEXTTEMPLATEIDRESPONSE,0L,0L)
		{
		}
        
		[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set; } 
        [JsonProperty(PropertyName = "nextTemplateId", Required = Required.Default)]
        public int nextTemplateId { get; set; } 
	}
}
