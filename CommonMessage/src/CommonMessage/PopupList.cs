/*
 * Wraps a list under MessageConstants.POPUPLIST whose declared element type is AbstractPopup, so
 * the list can hold any type derived from it.
 */
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PopupList : AbstractMessage
    {

        public PopupList() : base(MessageConstants.POPUPLIST,0,0){
        }

        [JsonProperty(PropertyName = "popupMessages", Required = Required.Default)]
        public List<AbstractPopup> popupMessages { get; set; }
    }
}
