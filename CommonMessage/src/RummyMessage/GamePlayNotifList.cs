/*
 * Batches GamePlayNotif entries in notificationList under code 6291498 via JavaWrapper, so several
 * events can travel in one message; the list is null until assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RummyMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class GamePlayNotifList : AbstractMessage
    {
        public GamePlayNotifList() : base(6291498, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "notificationList", Required = Required.Default)]
        public List<GamePlayNotif> notificationList
        {
            get;
            set;
        }
    }
}
