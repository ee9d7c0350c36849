/*
 * A TABLESTATE payload with two int values, tableState and timeDiff. Both read 0 when their keys
 * are missing.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TableState : AbstractMessage
    {
        public TableState() : base(MessageConstants.TABLESTATE, 0, 0)
        {

        }

        [JsonProperty(PropertyName = "tableState", Required = Required.Default)]
        public int tableState { get; set; }

        [JsonProperty(PropertyName = "timeDiff", Required = Required.Default)]
        public int timeDiff { get; set; }


    }

}
