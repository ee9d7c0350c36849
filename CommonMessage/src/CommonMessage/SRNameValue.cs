/*
 * Carries named string entries as one JSON object whose keys match the property names;
 * ScientificRevenueConfig embeds it as srNameValue.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class SRNameValue : AbstractMessage
	{
		
		/// <summary>
		/// Pins the message type to MessageConstants.SRNAMEVALUE and hands AbstractMessage two zero
		/// longs.
		/// </summary>
		public SRNameValue() : base(MessageConstants.SRNAMEVALUE,0L,0L)
		{
		}
        
		/// <summary>
		/// Each property is named exactly like its JSON key, mixed casing included. Every one is a
		/// string that stays null unless set.
		/// </summary>
		[JsonProperty(PropertyName = "MainStorefrontSpecial", Required = Required.Default)]
        public string MainStorefrontSpecial { get; set; } 
        [JsonProperty(PropertyName = "TableSpecial", Required = Required.Default)]
        public string TableSpecial { get; set; } 
        [JsonProperty(PropertyName = "MainStorefrontHAMMERS_COMBO", Required = Required.Default)]
        public string MainStorefrontHAMMERS_COMBO { get; set; } 
        [JsonProperty(PropertyName = "MainStorefrontCHIPS", Required = Required.Default)]
        public string MainStorefrontCHIPS { get; set; } 
        /// <summary>
        /// Keys mix all-capital and mixed-case forms, as here and in LobbySpecial, so a rename must
        /// keep each PropertyName string exactly as it is.
        /// </summary>
        [JsonProperty(PropertyName = "LOBBYSPECIALCHIPS", Required = Required.Default)]
        public string LOBBYSPECIALCHIPS { get; set; } 
        [JsonProperty(PropertyName = "ChipsBank", Required = Required.Default)]
        public string ChipsBank { get; set; } 
        [JsonProperty(PropertyName = "LobbySpecial", Required = Required.Default)]
        public string LobbySpecial { get; set; } 
	}
}
