/*
 * Holds the main lobby reply: token and bonus counters, a list of integer lobby item codes, a
 * display name and four feature flags, each tied to its JSON key by its JsonProperty attribute.
 * Nothing here validates the fields or links them to each other, so readers check each one
 * separately.
 */
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// Flags absent from the JSON read as false, which turns the matching features off.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class UCMainLobbyResponse : AbstractMessage
    {
        public UCMainLobbyResponse() : base(MessageConstants.UCMAINLOBBYRESPONSE, 0L, 0L)
        {
        }

        /// <summary>
        /// A 64-bit count, so large token balances fit without overflow.
        /// </summary>
        [JsonProperty(PropertyName = "tokens", Required = Required.Default)]
        public long tokens { get; set; }

        /// <summary>
        /// The JSON key is all lower case, "lastbonustime"; what must match the server is
        /// PropertyName, not the C# property name.
        /// </summary>
        [JsonProperty(PropertyName = "lastbonustime", Required = Required.Default)]
        public long lastbonustime { get; set; }

        [JsonProperty(PropertyName = "bonusCount", Required = Required.Default)]
        public int bonusCount { get; set; }

        /// <summary>
        /// A missing list deserializes as null rather than empty.
        /// </summary>
        [JsonProperty(PropertyName = "mainLobbyItemList", Required = Required.Default)]
        public List<int> mainLobbyItemList { get; set; }

        [JsonProperty(PropertyName = "name", Required = Required.Default)]
        public string name { get; set; }

        [JsonProperty(PropertyName = "saleAnimation", Required = Required.Default)]
        public bool saleAnimation { get; set; }

        /// <summary>
        /// This key is spelled "storedropdown" in lower case, unlike "storeSkin" below, and
        /// PropertyName must match the server's spelling exactly.
        /// </summary>
        [JsonProperty(PropertyName = "storedropdown", Required = Required.Default)]
        public bool storedropdown { get; set; }

        [JsonProperty(PropertyName = "storeSkin", Required = Required.Default)]
        public bool storeSkin { get; set; }

        [JsonProperty(PropertyName = "megaBonusEnabled", Required = Required.Default)]
        public bool megaBonusEnabled { get; set; }
    }
}
