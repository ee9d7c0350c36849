/*
 * Carries three independent image strings under the keys image1 to image3, so a message may fill
 * any subset of them and leave the rest null.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// Unset image fields are null.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class UTPTutorial : AbstractMessage
    {
        public UTPTutorial() : base(MessageConstants.UTPTUTORIAL, 0L, 0L)
        {
        }

        [JsonProperty(PropertyName = "image1", Required = Required.Default)]
        public string image1 { get; set; }

        [JsonProperty(PropertyName = "image2", Required = Required.Default)]
        public string image2 { get; set; }

        [JsonProperty(PropertyName = "image3", Required = Required.Default)]
        public string image3 { get; set; }

    }
}
