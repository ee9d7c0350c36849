/*
 * Holds one pot's outcome: a single PlayerCardDetails object, pot type and winner card type as int
 * codes, four 64-bit chip amounts and one bool. It is sent under MessageConstants.POTWINNERS
 * through JavaWrapper and is the element type of PotWinnerList.potWinners.
 */
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class PotWinners : AbstractMessage
    {
        public PotWinners() : base(MessageConstants.POTWINNERS, 0, 0)
        {
        }

        /// <summary>
        /// Holds one PlayerCardDetails object, not a list, and is null until set.
        /// </summary>
        [JsonProperty(PropertyName = "winnerCardList", Required = Required.Default)]
        public PlayerCardDetails winnerCardList
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "potType", Required = Required.Default)]
        public int potType
        {
            get;
            set;
        }

        /// <summary>
        /// All four amounts are long, so totals above int range (2,147,483,647) still fit without
        /// overflow.
        /// </summary>
        [JsonProperty(PropertyName = "potAmount", Required = Required.Default)]
        public long potAmount
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "totalPotAmount", Required = Required.Default)]
        public long totalPotAmount
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "winnerCardType", Required = Required.Default)]
        public int winnerCardType
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "chipsToJackpot", Required = Required.Default)]
        public long chipsToJackpot
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "chipsToSystem", Required = Required.Default)]
        public long chipsToSystem
        {
            get;
            set;
        }

        /// <summary>
        /// Typed bool, so it carries only two states whatever the name suggests.
        /// </summary>
        [JsonProperty(PropertyName = "animationType", Required = Required.Default)]
        public bool animationType
        {
            get;
            set;
        }
    }
}
