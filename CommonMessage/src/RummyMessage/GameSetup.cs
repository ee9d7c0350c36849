/*
 * Holds the state a game-setup message sends: hand card groups, dealer, joker card, open deck,
 * closed-deck size, sync time, reconnect flag and game id. The class-level JsonConverter attribute
 * makes Newtonsoft.Json serialize it through JavaWrapper.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class GameSetup : AbstractMessage
    {
        /// <summary>
        /// 6291474 equals MessageConstants.GAMESETUP, but the literal is not tied to the constant,
        /// so changing one leaves the other out of step.
        /// </summary>
        public GameSetup() : base(6291474, 0, 0)
        {
        }

        /// <summary>
        /// Null until assigned; nothing here creates or checks the outer or inner lists.
        /// </summary>
        [JsonProperty(PropertyName = "playerHandCard", Required = Required.Default)]
        public List<List<string>> playerHandCard { get; set; }

        [JsonProperty(PropertyName = "dealer", Required = Required.Default)]
        public long dealer { get; set; }

        [JsonProperty(PropertyName = "jokerCard", Required = Required.Default)]
        public string jokerCard { get; set; }

        [JsonProperty(PropertyName = "openDeck", Required = Required.Default)]
        public List<string> openDeck { get; set; }

        [JsonProperty(PropertyName = "closedDeckSize", Required = Required.Default)]
        public float closedDeckSize { get; set; }

        [JsonProperty(PropertyName = "syncTime", Required = Required.Default)]
        public int syncTime { get; set; }

        [JsonProperty(PropertyName = "recon", Required = Required.Default)]
        public bool recon { get; set; }

        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public long gameId { get; set; }
    }
}
