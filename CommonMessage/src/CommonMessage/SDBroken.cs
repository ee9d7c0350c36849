/*
 * Message with counter, ctype, amount and skusId fields, serialized through JavaWrapper like the
 * other messages in this namespace.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class SDBroken : AbstractMessage
	{
		
		/// <summary>
		/// Unlike most messages in this group, the id handed to the base is a numeric literal and
		/// not a MessageConstants entry.
		/// </summary>
		public SDBroken() : base(4194364,0L,0L)
		{
		}
        
		[JsonProperty(PropertyName = "counter", Required = Required.Default)]
        public int counter { get; set; } 
        [JsonProperty(PropertyName = "ctype", Required = Required.Default)]
        public int ctype { get; set; } 
        [JsonProperty(PropertyName = "amount", Required = Required.Default)]
        public long amount { get; set; } 
        [JsonProperty(PropertyName = "skusId", Required = Required.Default)]
        public int skusId { get; set; } 
	}
}
