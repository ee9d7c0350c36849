/*
 * Requests pop-ups under MessageConstants.POPUPREQUEST using an Int32 gid and an Int32
 * contextType. Both are 0 on a new object until assigned.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PopupRequest : AbstractMessage
    {

        public PopupRequest() : base(MessageConstants.POPUPREQUEST,0,0){
        }

        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public Int32 gid { get; set; }
        [JsonProperty(PropertyName = "contextType", Required = Required.Default)]
        public Int32 contextType { get; set; }
    }
}
