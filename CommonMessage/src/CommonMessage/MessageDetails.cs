/*
 * Defines the MESSAGEDETAILS message, describing one text entry by int id, text, language name,
 * status flag and name. JavaWrapper handles its JSON, and the constructor sets no fields, so unset
 * strings stay null and status stays false.
 */
using Newtonsoft.Json;

namespace CommonMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class MessageDetails: AbstractMessage
	{
		public MessageDetails (): base(MessageConstants.MESSAGEDETAILS, 0,0)
		{

		}

        [JsonProperty(PropertyName = "msgId", Required = Required.Default)]
        public int msgId { get; set;}

        [JsonProperty(PropertyName = "msg", Required = Required.Default)]
        public string msg { get; set;}

        [JsonProperty(PropertyName = "languageName", Required = Required.Default)]
        public string languageName { get; set;}

        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public bool status { get; set;}

        [JsonProperty(PropertyName = "msgName", Required = Required.Default)]
        public string msgName { get; set;}

	}
}
