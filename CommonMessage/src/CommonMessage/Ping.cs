/*
 * Packs an int, long, float, double, boolean and string, plus one nested object and a list of
 * nested objects, into a single message under MessageConstants.PING. This covers each of those
 * value kinds in one pass through the JavaWrapper converter. PingResponse declares the same keys
 * with the same types, so a handler can copy each field across one to one.
 */
using System;
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class Ping : AbstractMessage
    {

        public Ping() : base(MessageConstants.PING,0,0){
        }

        [JsonProperty(PropertyName = "myInt", Required = Required.Default)]
        public Int32 myInt { get; set; }
        [JsonProperty(PropertyName = "myLong", Required = Required.Default)]
        public Int64 myLong { get; set; }
        [JsonProperty(PropertyName = "myFloat", Required = Required.Default)]
        public float myFloat { get; set; }
        [JsonProperty(PropertyName = "myDouble", Required = Required.Default)]
        public double myDouble { get; set; }
        [JsonProperty(PropertyName = "myBoolean", Required = Required.Default)]
        public Boolean myBoolean { get; set; }
        [JsonProperty(PropertyName = "myString", Required = Required.Default)]
        public String myString { get; set; }
        /// <summary>
        /// myNested and myList are null on a new Ping until set, so a reader must handle their
        /// absence.
        /// </summary>
        [JsonProperty(PropertyName = "myNested", Required = Required.Default)]
        public PingNested myNested { get; set; }
        [JsonProperty(PropertyName = "myList", Required = Required.Default)]
        public List<PingNested> myList { get; set; }
    }
}
