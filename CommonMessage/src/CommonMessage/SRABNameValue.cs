/*
 * Name and integer value pair; ScientificRevenueConfig holds a list of these in srABNameValueList,
 * and JavaWrapper handles its serialization.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class SRABNameValue : AbstractMessage
	{
		
		public SRABNameValue() : base(MessageConstants.SRABNAMEVALUE,0L,0L)
		{
		}
        
		[JsonProperty(PropertyName = "name", Required = Required.Default)]
        public string name { get; set; } 
        [JsonProperty(PropertyName = "value", Required = Required.Default)]
        public int value { get; set; } 
	}
}
