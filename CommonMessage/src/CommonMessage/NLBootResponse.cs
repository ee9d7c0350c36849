/*
 * Defines the NLBOOTRESPONSE message, the reply type to NLBootRequest. It carries lists of
 * TemplateDetailResponse, eligible template ids, image ints and SDStreakDet, along with flags,
 * gameId and megaBonusTemplate. It uses the same JSON keys as the request for gameId, variation,
 * IsBetRummy and recon. Nothing is set in the constructor, so every list stays null until
 * assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CommonMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class NLBootResponse: AbstractMessage
	{
		public NLBootResponse (): base(MessageConstants.NLBOOTRESPONSE, 0,0)
		{

		}
		
		/// <summary>
		/// A null list here means the property was never assigned, so readers should check for null
		/// before iterating.
		/// </summary>
		[JsonProperty(PropertyName = "getAllTemplate", Required = Required.Default)]
        public List<TemplateDetailResponse> getAllTemplate { get; set;}
		
		[JsonProperty(PropertyName = "eligibleTemplateId", Required = Required.Default)]
        public List<int> eligibleTemplateId { get; set;}
		
		[JsonProperty(PropertyName = "variation", Required = Required.Default)]
        public bool variation { get; set;}
		
		[JsonProperty(PropertyName = "IsBetRummy", Required = Required.Default)]
        public bool IsBetRummy { get; set;}
		
		[JsonProperty(PropertyName = "ImageList", Required = Required.Default)]
        public List<int> ImageList { get; set;}
		
		[JsonProperty(PropertyName = "recon", Required = Required.Default)]
        public bool recon { get; set;}
		
		/// <summary>
		/// The multi-table flag uses the key multiTable here but isMultipleTable in NLBootRequest,
		/// so code mapping one onto the other has to translate the name.
		/// </summary>
		[JsonProperty(PropertyName = "multiTable", Required = Required.Default)]
        public bool multiTable { get; set;}
		
		[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set;}
		
		[JsonProperty(PropertyName = "ccdType", Required = Required.Default)]
        public bool ccdType { get; set;}
		
		[JsonProperty(PropertyName = "sdStreakDet", Required = Required.Default)]
        public List<SDStreakDet> sdStreakDet { get; set;}
		
		[JsonProperty(PropertyName = "megaBonusTemplate", Required = Required.Default)]
		public int megaBonusTemplate { get; set;}

	}
}
