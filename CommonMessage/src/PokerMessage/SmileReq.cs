/*
 * Defines the smile request message, an AbstractMessage built with the SMILEREQ code and passed
 * through the JavaWrapper converter.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class SmileReq : AbstractMessage
    {
        /// <summary>
        /// Sends only the chosen smileId.
        /// </summary>
        public SmileReq() : base(MessageConstants.SMILEREQ, 0, 0)
        {
        }

        /// <summary>
        /// The int keeps its default of 0 unless a value is set.
        /// </summary>
        [JsonProperty(PropertyName = "smileId", Required = Required.Default)]
        public int smileId
        {
            get;
            set;
        }
    }
}
