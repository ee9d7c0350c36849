/*
 * Table template description: templateID with ante, minBuyin, maxBuyin, fixedLimit, maxPlayer and
 * smallBlind as ints, a permium flag and a variationList of integers, all serialized through
 * JavaWrapper.
 */
namespace CommonMessage
{
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class TemplateDetailResponse : AbstractMessage
	{
		
		public TemplateDetailResponse() : base(MessageConstants.TEMPLATEDETAILRESPONSE,0L,0L)
		{
		}
        
		[JsonProperty(PropertyName = "templateID", Required = Required.Default)]
        public int templateID { get; set; } 
        [JsonProperty(PropertyName = "ante", Required = Required.Default)]
        public int ante { get; set; } 
        /// <summary>
        /// Nothing in this class keeps minBuyin at or below maxBuyin; both values arrive unchecked.
        /// </summary>
        [JsonProperty(PropertyName = "minBuyin", Required = Required.Default)]
        public int minBuyin { get; set; } 
        [JsonProperty(PropertyName = "maxBuyin", Required = Required.Default)]
        public int maxBuyin { get; set; } 
        [JsonProperty(PropertyName = "fixedLimit", Required = Required.Default)]
        public int fixedLimit { get; set; } 
        /// <summary>
        /// The wire key is permium as written; the PropertyName string, not the C# name, decides
        /// the key.
        /// </summary>
        [JsonProperty(PropertyName = "permium", Required = Required.Default)]
        public bool permium { get; set; } 
        [JsonProperty(PropertyName = "maxPlayer", Required = Required.Default)]
        public int maxPlayer { get; set; } 
        [JsonProperty(PropertyName = "smallBlind", Required = Required.Default)]
        public int smallBlind { get; set; } 
        /// <summary>
        /// variationList stays null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "variationList", Required = Required.Default)]
        public List<int> variationList { get; set; } 
	}
}
