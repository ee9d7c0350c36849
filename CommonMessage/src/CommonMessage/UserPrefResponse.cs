/*
 * Returns the user's preferences as a list of UserPreference entries, each with its own code,
 * status and game id, plus one preferred language code.
 */
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// A missing list deserializes as null.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class UserPrefResponse : AbstractMessage
    {
        public UserPrefResponse() : base(MessageConstants.USERPREFRESPONSE, 0L, 0L)
        {
        }

        [JsonProperty(PropertyName = "userPreferences", Required = Required.Default)]
        public List<UserPreference> userPreferences { get; set; }

        /// <summary>
        /// An integer language code that reads as zero when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "preferredLanguage", Required = Required.Default)]
        public int preferredLanguage { get; set; }
    }
}
