/*
 * Defines the MULTIPLIERDETAILS message, pairing an int returnDay with a float multiplier. A float
 * keeps about seven significant digits, so a value such as 1.1 is stored approximately.
 */
using Newtonsoft.Json;

namespace CommonMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class MultiplierDetails: AbstractMessage
	{
		public MultiplierDetails (): base(MessageConstants.MULTIPLIERDETAILS, 0,0)
		{

		}
        [JsonProperty(PropertyName = "returnDay", Required = Required.Default)]
        public int returnDay { get; set;}

        [JsonProperty(PropertyName = "multiplier", Required = Required.Default)]
        public float multiplier { get; set;}

	}
}
