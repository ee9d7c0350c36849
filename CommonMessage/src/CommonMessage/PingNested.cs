/*
 * Supplies the nested element for Ping and PingResponse, using the same six scalar keys as their
 * top level. It derives from AbstractMessage and passes its own MessageConstants.PINGNESTED, so
 * each nested instance, including each list entry, carries base message state as well.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PingNested : AbstractMessage
    {

        public PingNested() : base(MessageConstants.PINGNESTED,0,0){
        }

        [JsonProperty(PropertyName = "myInt", Required = Required.Default)]
        public Int32 myInt { get; set; }
        [JsonProperty(PropertyName = "myLong", Required = Required.Default)]
        public Int64 myLong { get; set; }
        /// <summary>
        /// myFloat and myDouble store the same decimal differently: a float 0.1 widens to about
        /// 0.1000000015 when compared with a double.
        /// </summary>
        [JsonProperty(PropertyName = "myFloat", Required = Required.Default)]
        public float myFloat { get; set; }
        [JsonProperty(PropertyName = "myDouble", Required = Required.Default)]
        public double myDouble { get; set; }
        [JsonProperty(PropertyName = "myBoolean", Required = Required.Default)]
        public Boolean myBoolean { get; set; }
        [JsonProperty(PropertyName = "myString", Required = Required.Default)]
        public String myString { get; set; }
    }
}
