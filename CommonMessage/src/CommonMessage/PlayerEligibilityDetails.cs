/*
 * Serialises through the JavaWrapper converter named on the class, and its constructor fixes the
 * message code so each instance is tagged when created.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerEligibilityDetails : AbstractMessage
    {

        /// <summary>
        /// A type and value pair, both Int32, with code 2097217.
        /// </summary>
        public PlayerEligibilityDetails() : base(MessageConstants.PLAYERELIGIBILITYDETAILS,0,0){
        }

        /// <summary>
        /// A missing key leaves 0.
        /// </summary>
        [JsonProperty(PropertyName = "type", Required = Required.Default)]
        public Int32 type { get; set; }
        [JsonProperty(PropertyName = "value", Required = Required.Default)]
        public Int32 value { get; set; }
    }
}
