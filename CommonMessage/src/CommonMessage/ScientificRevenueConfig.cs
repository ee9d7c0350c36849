/*
 * Configuration message bundling scalar settings with one SRNameValue and two lists:
 * srDataRangeList of SRDataRange entries and srABNameValueList of SRABNameValue entries. All of it
 * is serialized through JavaWrapper under the JSON keys named in each attribute, and
 * Required.Default marks every key as optional.
 */
namespace CommonMessage
{
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class ScientificRevenueConfig : AbstractMessage
	{
		
		public ScientificRevenueConfig() : base(MessageConstants.SCIENTIFICREVENUECONFIG,0L,0L)
		{
		}
        
		/// <summary>
		/// The wire key keeps the spelling pricedescrimination; the PropertyName string, not the C#
		/// name, decides it, so renaming the property alone leaves the JSON unchanged.
		/// </summary>
		[JsonProperty(PropertyName = "pricedescrimination", Required = Required.Default)]
        public int pricedescrimination { get; set; } 
        [JsonProperty(PropertyName = "fixlimitgcount", Required = Required.Default)]
        public long fixlimitgcount { get; set; } 
        [JsonProperty(PropertyName = "nolimitgcount", Required = Required.Default)]
        public long nolimitgcount { get; set; } 
        [JsonProperty(PropertyName = "sppoint", Required = Required.Default)]
        public long sppoint { get; set; } 
        [JsonProperty(PropertyName = "srNameValue", Required = Required.Default)]
        public SRNameValue srNameValue { get; set; } 
        /// <summary>
        /// Neither list has an initializer, so each stays null until assigned; readers of
        /// srDataRangeList or srABNameValueList must allow for null.
        /// </summary>
        [JsonProperty(PropertyName = "srDataRangeList", Required = Required.Default)]
        public List<SRDataRange> srDataRangeList { get; set; } 
        [JsonProperty(PropertyName = "totalPurchase", Required = Required.Default)]
        public long totalPurchase { get; set; } 
        [JsonProperty(PropertyName = "lastPurchaseTime", Required = Required.Default)]
        public long lastPurchaseTime { get; set; } 
        [JsonProperty(PropertyName = "maxPurchase", Required = Required.Default)]
        public long maxPurchase { get; set; } 
        [JsonProperty(PropertyName = "srTagEnabled", Required = Required.Default)]
        public bool srTagEnabled { get; set; } 
        [JsonProperty(PropertyName = "srABNameValueList", Required = Required.Default)]
        public List<SRABNameValue> srABNameValueList { get; set; } 
	}
}
