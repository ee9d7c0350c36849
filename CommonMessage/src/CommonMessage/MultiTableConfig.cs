/*
 * Defines the MULTITABLECONFIG message, holding four int settings whose keys end in Cnt (feature
 * intro, exit bubble display, exit bubble auto-close and turn-timer bubble display).
 * Newtonsoft.Json sends the type through JavaWrapper, and any setting never assigned reads 0.
 */
using Newtonsoft.Json;

namespace CommonMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class MultiTableConfig: AbstractMessage
	{
		public MultiTableConfig (): base(MessageConstants.MULTITABLECONFIG, 0,0)
		{

		}

        [JsonProperty(PropertyName = "featureIntroCnt", Required = Required.Default)]
        public int featureIntroCnt { get; set;}

        [JsonProperty(PropertyName = "exitBubbleDisplayCnt", Required = Required.Default)]
        public int exitBubbleDisplayCnt { get; set;}

        [JsonProperty(PropertyName = "exitBubbleAutoCloseCnt", Required = Required.Default)]
        public int exitBubbleAutoCloseCnt { get; set;}

        [JsonProperty(PropertyName = "turnTimerBubbleDisplayCnt", Required = Required.Default)]
        public int turnTimerBubbleDisplayCnt { get; set;}
	}
}
