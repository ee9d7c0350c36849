/*
 * The result of one pot: the winners' and opponents' hands as PlayerCardDetails lists, the pot
 * figures, the side-show flags, and the chip amounts sent to the jackpot and to the system.
 * Instances arrive nested inside PlayerWinnerList.winnerList. Because the converter attribute sits
 * on the type, each nested PlayerCardDetails also goes through JavaWrapper.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PotWinners : AbstractMessage
    {
        public PotWinners() : base(MessageConstants.POTWINNERS, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "winnerCardList", Required = Required.Default)]
        public List<PlayerCardDetails> winnerCardList { get; set; }
        
        [JsonProperty(PropertyName = "opponentCardList", Required = Required.Default)]
        public List<PlayerCardDetails> opponentCardList { get; set; }
        
        [JsonProperty(PropertyName = "potType", Required = Required.Default)]
        public int potType { get; set; }
        
        /// <summary>
        /// potAmount and totalPotAmount are separate keys. Nothing here derives one from the other,
        /// so both must be read from the message.
        /// </summary>
        [JsonProperty(PropertyName = "potAmount", Required = Required.Default)]
        public long potAmount { get; set; }
        
        [JsonProperty(PropertyName = "totalPotAmount", Required = Required.Default)]
        public long totalPotAmount { get; set; }
        
        /// <summary>
        /// sideShow and isForceSideShow arrive as two separate bools, and each reads false when its
        /// key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "sideShow", Required = Required.Default)]
        public bool sideShow { get; set; }
        
        [JsonProperty(PropertyName = "isForceSideShow", Required = Required.Default)]
        public bool isForceSideShow { get; set; }
        
        /// <summary>
        /// This is a plain int code whose meaning is set by the sender, not by this class.
        /// </summary>
        [JsonProperty(PropertyName = "winnerCardType", Required = Required.Default)]
        public int winnerCardType { get; set; }
        
        [JsonProperty(PropertyName = "chipsToJackpot", Required = Required.Default)]
        public long chipsToJackpot { get; set; }
        
        [JsonProperty(PropertyName = "chipsToSystem", Required = Required.Default)]
        public long chipsToSystem { get; set; }
    }
}
