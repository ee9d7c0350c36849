/*
 * Describes a player by user id, login name, status, level, balance, image URL and fbuid, under
 * MessageConstants.PLAYER. PlayerScore nests it as gPlayer, so it is also written through
 * JavaWrapper inside that message.
 */
using Newtonsoft.Json;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class Player : AbstractMessage
    {
        public Player() : base(MessageConstants.PLAYER, 0, 0)
        {
        }

        /// <summary>
        /// userID, balance and fbuid are longs, while status and level are ints; loginID and
        /// imageURL stay null when unset.
        /// </summary>
        [JsonProperty(PropertyName = "userID", Required = Required.Default)]
        public long userID { get; set; }

        [JsonProperty(PropertyName = "loginID", Required = Required.Default)]
        public string loginID { get; set; }

        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public int status { get; set; }

        [JsonProperty(PropertyName = "level", Required = Required.Default)]
        public int level { get; set; }

        [JsonProperty(PropertyName = "balance", Required = Required.Default)]
        public long balance { get; set; }

        [JsonProperty(PropertyName = "imageURL", Required = Required.Default)]
        public string imageURL { get; set; }

        [JsonProperty(PropertyName = "fbuid", Required = Required.Default)]
        public long fbuid { get; set; }
    }
}
