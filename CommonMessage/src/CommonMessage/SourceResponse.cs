/*
 * A reply carrying a success flag and a source string, built by its constructor with the
 * SOURCERESPONSE constant.
 */
namespace CommonMessage
{
	using Newtonsoft.Json;
	
	[JsonConverter(typeof(JavaWrapper))]
	public class SourceResponse : AbstractMessage
	{
		
		public SourceResponse() : base(MessageConstants.SOURCERESPONSE,0L,0L)
		{
		}
        
		/// <summary>
		/// status stays false unless set.
		/// </summary>
		[JsonProperty(PropertyName = "status", Required = Required.Default)]
        public bool status { get; set; } 
        /// <summary>
        /// Can be null whatever status holds.
        /// </summary>
        [JsonProperty(PropertyName = "source", Required = Required.Default)]
        public string source { get; set; } 
	}
}
