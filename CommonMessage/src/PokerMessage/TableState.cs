/*
 * Defines the table state message, an AbstractMessage built with the TABLESTATE code and passed
 * through the JavaWrapper converter.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class TableState : AbstractMessage
    {
        /// <summary>
        /// State code plus a time difference, both ints.
        /// </summary>
        public TableState() : base(MessageConstants.TABLESTATE, 0, 0)
        {
        }

        /// <summary>
        /// This property shares its name and JSON key with its class, so rename neither one alone.
        /// </summary>
        [JsonProperty(PropertyName = "tableState", Required = Required.Default)]
        public int tableState
        {
            get;
            set;
        }

        /// <summary>
        /// Keeps 0 unless a value is set.
        /// </summary>
        [JsonProperty(PropertyName = "timeDiff", Required = Required.Default)]
        public int timeDiff
        {
            get;
            set;
        }
    }
}
