/*
 * Describes a table to switch to by game, template, premium flag, limit kind and nlType,
 * serialized through JavaWrapper.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class SwitchTable : AbstractMessage
	{
		
		public SwitchTable() : base(MessageConstants.SWITCHTABLE,0L,0L)
		{
		}
        
		/// <summary>
		/// fixedLimit is bool here but int in TemplateDetailResponse. Convert explicitly between
		/// them.
		/// </summary>
		[JsonProperty(PropertyName = "fixedLimit", Required = Required.Default)]
        public bool fixedLimit { get; set; } 
        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set; } 
        [JsonProperty(PropertyName = "ispremium", Required = Required.Default)]
        public bool ispremium { get; set; } 
        /// <summary>
        /// The key is templateId with a lowercase d, unlike templateID in TemplateDetailResponse,
        /// so values must be copied between the two explicitly.
        /// </summary>
        [JsonProperty(PropertyName = "templateId", Required = Required.Default)]
        public int templateId { get; set; } 
        /// <summary>
        /// nlType stays 0 unless set.
        /// </summary>
        [JsonProperty(PropertyName = "nlType", Required = Required.Default)]
        public int nlType { get; set; } 
	}
}
