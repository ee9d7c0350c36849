/*
 * One stake row with its limittype, clubid, sp, maxchips, templateid and hbWinnerEnabled flag;
 * StakeLimitSpMaxchipsList carries a list of these rows.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class StakeLimitSpMaxchips : AbstractMessage
	{
		
		public StakeLimitSpMaxchips() : base(MessageConstants.STAKELIMITSPMAXCHIPS,0L,0L)
		{
		}
        
		/// <summary>
		/// stake and maxchips are long, while limittype, clubid, sp and templateid are int, so
		/// incoming values must fit those widths.
		/// </summary>
		[JsonProperty(PropertyName = "stake", Required = Required.Default)]
        public long stake { get; set; } 
        [JsonProperty(PropertyName = "limittype", Required = Required.Default)]
        public int limittype { get; set; } 
        [JsonProperty(PropertyName = "clubid", Required = Required.Default)]
        public int clubid { get; set; } 
        [JsonProperty(PropertyName = "sp", Required = Required.Default)]
        public int sp { get; set; } 
        [JsonProperty(PropertyName = "maxchips", Required = Required.Default)]
        public long maxchips { get; set; } 
        [JsonProperty(PropertyName = "hbWinnerEnabled", Required = Required.Default)]
        public bool hbWinnerEnabled { get; set; } 
        /// <summary>
        /// The JSON key is lowercase templateid, unlike the templateID key in
        /// TemplateDetailResponse.
        /// </summary>
        [JsonProperty(PropertyName = "templateid", Required = Required.Default)]
        public int templateid { get; set; } 
	}
}
