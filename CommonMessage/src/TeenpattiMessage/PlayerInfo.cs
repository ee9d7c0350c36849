/*
 * Three game-statistics counters sent under the PLAYERINFO code and handled by the JavaWrapper
 * converter.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerInfo : AbstractMessage
    {
        public PlayerInfo() : base(MessageConstants.PLAYERINFO, 0, 0)
        {

        }


        /// <summary>
        /// These counters are int, unlike the long chip amounts elsewhere, so values above
        /// 2147483647 do not fit.
        /// </summary>
        [JsonProperty(PropertyName = "chipsWon", Required = Required.Default)]
        public int chipsWon { get; set; }


        [JsonProperty(PropertyName = "gamesPlayed", Required = Required.Default)]
        public int gamesPlayed { get; set; }


        [JsonProperty(PropertyName = "gamesWon", Required = Required.Default)]
        public int gamesWon { get; set; }

    }

}
