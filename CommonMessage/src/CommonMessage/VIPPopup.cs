/*
 * Carries a single string for a VIP popup, the image under the key "popupImage", and no other
 * fields.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// A missing image reads as null.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class VIPPopup : AbstractMessage
    {
        public VIPPopup() : base(MessageConstants.VIPPOPUP, 0L, 0L)
        {

        }

        [JsonProperty(PropertyName = "popupImage", Required = Required.Default)]
        public string popupImage { get; set; }
    }
}
