/*
 * Defines the NOTIFICATIONDETAILS message, holding four strings (name, header, url and content)
 * and a long timer; strings stay null until set. NotificationEnbleList carries a list of these.
 */
using Newtonsoft.Json;

namespace CommonMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class NotificationDetails: AbstractMessage
	{
		public NotificationDetails (): base(MessageConstants.NOTIFICATIONDETAILS, 0,0)
		{

		}

        [JsonProperty(PropertyName = "name", Required = Required.Default)]
        public string name { get; set;}

        [JsonProperty(PropertyName = "header", Required = Required.Default)]
        public string header { get; set;}

        [JsonProperty(PropertyName = "url", Required = Required.Default)]
        public string url { get; set;}

        [JsonProperty(PropertyName = "content", Required = Required.Default)]
        public string content { get; set;}
        
        /// <summary>
        /// timer is a long; the class does not check its sign or range.
        /// </summary>
        [JsonProperty(PropertyName = "timer", Required = Required.Default)]
        public long timer { get; set;}

	}
}
