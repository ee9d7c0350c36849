/*
 * A player's cards as strings, plus a separate jokersInModifiedCards list. PotWinners holds lists
 * of these for both the winners' and the opponents' hands.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerCardDetails : AbstractMessage
    {
        public PlayerCardDetails() : base(MessageConstants.PLAYERCARDDETAILS, 0, 0)
        {

        }

        [JsonProperty(PropertyName = "playerHandCard", Required = Required.Default)]
        public List<string> playerHandCard { get; set; }
        
        /// <summary>
        /// Required.Default does not demand this key, so the list stays null when the key is
        /// absent.
        /// </summary>
        [JsonProperty(PropertyName = "jokersInModifiedCards", Required = Required.Default)]
        public List<string> jokersInModifiedCards { get; set; }
    }
}
