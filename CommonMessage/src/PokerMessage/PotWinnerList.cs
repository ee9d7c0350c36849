/*
 * Holds a list of PotWinners entries, a list of PlayerCardDetails for opponents, a long
 * elapsedTime and a recon flag. It is tagged with MessageConstants.POTWINNERLIST and serialized
 * through the JavaWrapper converter named in the attribute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PokerMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class PotWinnerList : AbstractMessage
    {
        public PotWinnerList() : base(MessageConstants.POTWINNERLIST, 0, 0)
        {
        }

        /// <summary>
        /// Null until assigned; each element is itself a full PotWinners message with its own type
        /// code.
        /// </summary>
        [JsonProperty(PropertyName = "potWinners", Required = Required.Default)]
        public List<PotWinners> potWinners
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "opponentCardList", Required = Required.Default)]
        public List<PlayerCardDetails> opponentCardList
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "elapsedTime", Required = Required.Default)]
        public long elapsedTime
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "recon", Required = Required.Default)]
        public bool recon
        {
            get;
            set;
        }
    }
}
