/*
 * A SWITCHPOPUPRESPONSE payload made of an int showPopUp value, header and content text, a long
 * autoclosure, and a list of SwitchTableDetail options. Each option in that list also goes through
 * the JavaWrapper converter.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SwitchPopUpResponse : AbstractMessage
    {
        public SwitchPopUpResponse() : base(MessageConstants.SWITCHPOPUPRESPONSE, 0, 0)
        {
        }


        /// <summary>
        /// This is an int rather than a bool, so code reading it compares numbers. It reads 0 when
        /// the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "showPopUp", Required = Required.Default)]
        public int showPopUp { get; set; }

        [JsonProperty(PropertyName = "header", Required = Required.Default)]
        public string header { get; set; }

        [JsonProperty(PropertyName = "content", Required = Required.Default)]
        public string content { get; set; }
        
        [JsonProperty(PropertyName = "autoclosure", Required = Required.Default)]
        public long autoclosure { get; set; }

        /// <summary>
        /// The key must keep its exact spelling, availableSwitchOPtion, to match the wire. The list
        /// is null when the key is missing, so check for null before iterating.
        /// </summary>
        [JsonProperty(PropertyName = "availableSwitchOPtion", Required = Required.Default)]
        public List<SwitchTableDetail> availableSwitchOPtion { get; set; }
    }
}
