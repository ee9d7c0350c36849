/*
 * Names a tutorial by a string tutorialId under the TUTORIALDETAILS code.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class TutorialDetails : AbstractMessage
    {
        public TutorialDetails() : base(MessageConstants.TUTORIALDETAILS, 0L, 0L)
        {
        }

        /// <summary>
        /// A string rather than a number, and null until set.
        /// </summary>
        [JsonProperty(PropertyName = "tutorialId", Required = Required.Default)]
        public string tutorialId { get; set; }
    }
}
