/*
 * Reports a pop-up change under MessageConstants.POPUPUPDATE using three Int32 values: popuptype,
 * gid and status. The popuptype key is all lower case, unlike the camel-case keys used elsewhere
 * in these messages.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PopupUpdate : AbstractMessage
    {

        public PopupUpdate() : base(MessageConstants.POPUPUPDATE,0,0){
        }

        [JsonProperty(PropertyName = "popuptype", Required = Required.Default)]
        public Int32 popuptype { get; set; }
        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public Int32 gid { get; set; }
        [JsonProperty(PropertyName = "status", Required = Required.Default)]
        public Int32 status { get; set; }
    }
}
