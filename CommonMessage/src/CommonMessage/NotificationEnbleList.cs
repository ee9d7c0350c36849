/*
 * Defines the NOTIFICATIONENBLELIST message, wrapping a list of NotificationDetails messages; the
 * list is null until assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CommonMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class NotificationEnbleList: AbstractMessage
	{
		public NotificationEnbleList (): base(MessageConstants.NOTIFICATIONENBLELIST, 0,0)
		{

		}
        
        [JsonProperty(PropertyName = "notificationList", Required = Required.Default)]
        public List<NotificationDetails> notificationList { get; set;}

	}
}
