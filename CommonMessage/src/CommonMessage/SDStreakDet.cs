/*
 * Message holding tempId, totalCnt, sdCnt and a long bonus, serialized through JavaWrapper.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class SDStreakDet : AbstractMessage
	{
		
		/// <summary>
		/// The base receives a numeric literal id and not a MessageConstants entry, so a search of
		/// MessageConstants will not lead here.
		/// </summary>
		public SDStreakDet() : base(3145752,0L,0L)
		{
		}
        
		[JsonProperty(PropertyName = "tempId", Required = Required.Default)]
        public int tempId { get; set; } 
        [JsonProperty(PropertyName = "totalCnt", Required = Required.Default)]
        public int totalCnt { get; set; } 
        [JsonProperty(PropertyName = "sdCnt", Required = Required.Default)]
        public int sdCnt { get; set; } 
        [JsonProperty(PropertyName = "bonus", Required = Required.Default)]
        public long bonus { get; set; } 
	}
}
