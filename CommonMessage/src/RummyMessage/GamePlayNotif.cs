/*
 * Carries one game-play event: an int notifType, the acting user's long id and name, score, chip
 * value and card id, the closed-deck size and open-deck cards, timing ints, a recon flag, a long
 * jackpot value, a round count and the current stake. It is sent under code 6291485 through
 * JavaWrapper and is the element type of GamePlayNotifList.notificationList. The class sets no
 * field according to notifType, so which fields matter for a given type depends on the code that
 * fills it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RummyMessage
{[JsonConverter(typeof(JavaWrapper))]
    public class GamePlayNotif : AbstractMessage
    {
        public GamePlayNotif() : base(6291485, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "notifType", Required = Required.Default)]
        public int notifType
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "playingUser", Required = Required.Default)]
        public long playingUser
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "playerScore", Required = Required.Default)]
        public int playerScore
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "chipValue", Required = Required.Default)]
        public long chipValue
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "cardId", Required = Required.Default)]
        public string cardId
        {
            get;
            set;
        }

        /// <summary>
        /// Typed float although it holds a size, so a whole count such as 52 is held as 52.0f.
        /// </summary>
        [JsonProperty(PropertyName = "closedDeckSize", Required = Required.Default)]
        public float closedDeckSize
        {
            get;
            set;
        }

        /// <summary>
        /// The open deck is a flat list of card strings, unlike the grouped
        /// List&lt;List&lt;string&gt;&gt; used by Discard and Finish.
        /// </summary>
        [JsonProperty(PropertyName = "openDeck", Required = Required.Default)]
        public List<string> openDeck
        {
            get;
            set;
        }


        [JsonProperty(PropertyName = "playTimeout", Required = Required.Default)]
        public int playTimeout
        {
            get;
            set;
        }


        [JsonProperty(PropertyName = "timeLeft", Required = Required.Default)]
        public int timeLeft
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


        [JsonProperty(PropertyName = "jackpotValue", Required = Required.Default)]
        public long jackpotValue
        {
            get;
            set;
        }


        [JsonProperty(PropertyName = "roundCount", Required = Required.Default)]
        public int roundCount
        {
            get;
            set;
        }


        [JsonProperty(PropertyName = "currentStake", Required = Required.Default)]
        public long currentStake
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "playerName", Required = Required.Default)]
        public string playerName
        {
            get;
            set;
        }
    }
}
