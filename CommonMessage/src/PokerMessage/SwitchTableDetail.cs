/*
 * Describes one switch option: an int id, text and target strings, a long reward, the target gid
 * and template id as ints, a long target game limit and an isFixedLimit flag. It is sent under
 * MessageConstants.SWITCHTABLEDETAIL through JavaWrapper and is the element type of
 * SwitchPopUpResponse.availableSwitchOPtion.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class SwitchTableDetail : AbstractMessage
    {
        public SwitchTableDetail() : base(MessageConstants.SWITCHTABLEDETAIL, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "id", Required = Required.Default)]
        public int id
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "text", Required = Required.Default)]
        public string text
        {
            get;
            set;
        }

        /// <summary>
        /// target is a free string while targetGid and targetTemplateId are numeric; nothing here
        /// keeps the string and the ids in step.
        /// </summary>
        [JsonProperty(PropertyName = "target", Required = Required.Default)]
        public string target
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "reward", Required = Required.Default)]
        public long reward
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "targetGid", Required = Required.Default)]
        public int targetGid
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "targetTemplateId", Required = Required.Default)]
        public int targetTemplateId
        {
            get;
            set;
        }

        /// <summary>
        /// Typed long, unlike the ids, so limits above int range still fit.
        /// </summary>
        [JsonProperty(PropertyName = "targetGameLimit", Required = Required.Default)]
        public long targetGameLimit
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "isFixedLimit", Required = Required.Default)]
        public bool isFixedLimit
        {
            get;
            set;
        }
    }
}
