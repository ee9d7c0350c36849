/*
 * Wrapper message whose only field is a list of StakeLimitSpMaxchips rows under the key
 * stakeLimitSpMaxchips; the list is null until assigned.
 */
namespace CommonMessage
{
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class StakeLimitSpMaxchipsList : AbstractMessage
	{
		
		public StakeLimitSpMaxchipsList() : base(MessageConstants.STAKELIMITSPMAXCHIPSLIST,0L,0L)
		{
		}
        
		[JsonProperty(PropertyName = "stakeLimitSpMaxchips", Required = Required.Default)]
        public List<StakeLimitSpMaxchips> stakeLimitSpMaxchips { get; set; } 
	}
}
