/*
 * One preference record: an integer preference code, an on/off status and the game id it applies
 * to.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// Also used as list elements inside UserPrefResponse.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class UserPreference : AbstractMessage
    {
        public UserPreference() : base(MessageConstants.USERPREFERENCE, 0L, 0L)
        {
        }

        [JsonProperty(PropertyName = "preference", Required = Required.Default)]
        public int preference { get; set; }

        /// <summary>
        /// Reads as false when missing, so an absent status cannot be told apart from a preference
        /// that is turned off.
        /// </summary>
        [JsonProperty(PropertyName = "preferenceStatus", Required = Required.Default)]
        public bool preferenceStatus { get; set; }

        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public int gameId { get; set; }
    }
}
