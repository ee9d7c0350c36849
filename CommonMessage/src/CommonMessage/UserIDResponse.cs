/*
 * Returns user details: a first-user flag, display name, bonus list, login count, install-day and
 * paid-user flags, and a 64-bit chip amount, each read from JSON by its key.
 */
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// A missing bonus list deserializes as null.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class UserIDResponse : AbstractMessage
    {
        public UserIDResponse() : base(MessageConstants.USERIDRESPONSE, 0L, 0L)
        {
        }

        /// <summary>
        /// A missing key reads as false, so it cannot be told apart from an explicit false.
        /// </summary>
        [JsonProperty(PropertyName = "firstUser", Required = Required.Default)]
        public bool firstUser { get; set; }

        [JsonProperty(PropertyName = "name", Required = Required.Default)]
        public string name { get; set; }

        [JsonProperty(PropertyName = "bonusInfo", Required = Required.Default)]
        public List<BonusInfo> bonusInfo { get; set; }

        /// <summary>
        /// A 32-bit count; a missing key reads as zero, the same as a real count of zero.
        /// </summary>
        [JsonProperty(PropertyName = "loginCnt", Required = Required.Default)]
        public int loginCnt { get; set; }

        [JsonProperty(PropertyName = "isInstallDay", Required = Required.Default)]
        public bool isInstallDay { get; set; }

        [JsonProperty(PropertyName = "isPaidUser", Required = Required.Default)]
        public bool isPaidUser { get; set; }
        /// <summary>
        /// Amount of chips player will get for first time fb sign in
        /// </summary>
        [JsonProperty(PropertyName = "fbBonusChips", Required = Required.Default)]
        public long fbBonusChips { get; set; }
    }
}
