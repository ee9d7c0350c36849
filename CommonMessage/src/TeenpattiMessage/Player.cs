/*
 * One player's profile fields and chip balance, tagged with the PLAYER code and serialized through
 * the JavaWrapper converter. TableSeat embeds this type as its player field.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    /// <summary>
    /// This attribute makes Newtonsoft hand every read and write of Player to JavaWrapper instead
    /// of its default object handling.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class Player : AbstractMessage
    {
        public Player() : base(MessageConstants.PLAYER, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "userID", Required = Required.Default)]
        public long userID { get; set; }

        [JsonProperty(PropertyName = "loginID", Required = Required.Default)]
        public string loginID { get; set; }

        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public int status { get; set; }

        [JsonProperty(PropertyName = "level", Required = Required.Default)]
        public int level { get; set; }

        /// <summary>
        /// The balance is a long, like seatPlayerBalance on TableSeat, so chip amounts beyond int
        /// range fit.
        /// </summary>
        [JsonProperty(PropertyName = "balance", Required = Required.Default)]
        public long balance { get; set; }

        [JsonProperty(PropertyName = "imageURL", Required = Required.Default)]
        public string imageURL { get; set; }

        [JsonProperty(PropertyName = "avatarImageURL", Required = Required.Default)]
        public string avatarImageURL { get; set; }

        /// <summary>
        /// TableSeat also carries this same key directly.
        /// </summary>
        [JsonProperty(PropertyName = "fbuid", Required = Required.Default)]
        public long fbuid { get; set; }
    }
}
