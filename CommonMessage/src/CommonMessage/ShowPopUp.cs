/*
 * Message carrying a single integer popUpType, serialized through JavaWrapper under
 * MessageConstants.SHOWPOPUP.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class ShowPopUp : AbstractMessage
	{
		
		public ShowPopUp() : base(MessageConstants.SHOWPOPUP,0L,0L)
		{
		}
        
		[JsonProperty(PropertyName = "popUpType", Required = Required.Default)]
        public int popUpType { get; set; } 
	}
}
