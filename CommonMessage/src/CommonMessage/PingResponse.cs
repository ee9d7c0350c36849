/*
 * Mirrors Ping key for key and type for type under MessageConstants.PINGRESPONSE, so a reply can
 * return each value it received. Because myFloat is a float in both messages, a value sent through
 * Ping keeps the same single precision here.
 */
using System;
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PingResponse : AbstractMessage
    {

        public PingResponse() : base(MessageConstants.PINGRESPONSE,0,0){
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
        /// The nested values reuse PingNested, the same type Ping uses, so nested objects can be
        /// moved from request to reply without conversion.
        /// </summary>
        [JsonProperty(PropertyName = "myNested", Required = Required.Default)]
        public PingNested myNested { get; set; }
        [JsonProperty(PropertyName = "myList", Required = Required.Default)]
        public List<PingNested> myList { get; set; }
    }
}
