/*
 * Defines the MLSUPPORT message, which carries an int gid and a bool isMLSupport flag; JavaWrapper
 * handles its JSON, and unset values read 0 and false.
 */
using Newtonsoft.Json;

namespace CommonMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class MLSupport: AbstractMessage
	{
		public MLSupport (): base(MessageConstants.MLSUPPORT, 0,0)
		{

		}
		
		[JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public int gid { get; set;}
		
		[JsonProperty(PropertyName = "isMLSupport", Required = Required.Default)]
        public bool isMLSupport { get; set;}

	}
}
