/*
 * Describes a pop-up with an int showPopUp code, header and content strings, a long autoclosure
 * value and a list of SwitchTableDetail options. It is sent under
 * MessageConstants.SWITCHPOPUPRESPONSE via JavaWrapper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class SwitchPopUpResponse : AbstractMessage
    {
        public SwitchPopUpResponse() : base(MessageConstants.SWITCHPOPUPRESPONSE, 0, 0)
        {
        }

        /// <summary>
        /// Typed int rather than bool, so it can carry more than two states; no meaning for its
        /// values is fixed in this class.
        /// </summary>
        [JsonProperty(PropertyName = "showPopUp", Required = Required.Default)]
        public int showPopUp
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "header", Required = Required.Default)]
        public string header
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "content", Required = Required.Default)]
        public string content
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "autoclosure", Required = Required.Default)]
        public long autoclosure
        {
            get;
            set;
        }

        /// <summary>
        /// The key is spelled "availableSwitchOPtion" with a capital P, and the list is null until
        /// set.
        /// </summary>
        [JsonProperty(PropertyName = "availableSwitchOPtion", Required = Required.Default)]
        public List<SwitchTableDetail> availableSwitchOPtion
        {
            get;
            set;
        }
    }
}
