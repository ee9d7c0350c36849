/*
 * Defines the NLBOOTREQUEST message, sending a gameId and four bool flags: variation, IsBetRummy,
 * recon and isMultipleTable. JavaWrapper handles its JSON, and flags never set read false.
 */
using Newtonsoft.Json;

namespace CommonMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class NLBootRequest: AbstractMessage
	{
		public NLBootRequest (): base(MessageConstants.NLBOOTREQUEST, 0,0)
		{

		}

		[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set;}
		
		[JsonProperty(PropertyName = "variation", Required = Required.Default)]
        public bool variation { get; set;}
		
		/// <summary>
		/// This key starts with a capital I, unlike the other keys here; NLBootResponse uses the
		/// same spelling.
		/// </summary>
		[JsonProperty(PropertyName = "IsBetRummy", Required = Required.Default)]
        public bool IsBetRummy { get; set;}
		
		[JsonProperty(PropertyName = "recon", Required = Required.Default)]
        public bool recon { get; set;}
		
		[JsonProperty(PropertyName = "isMultipleTable", Required = Required.Default)]
        public bool isMultipleTable { get; set;}

	}
}
