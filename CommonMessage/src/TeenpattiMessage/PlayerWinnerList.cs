/*
 * Wraps a list of PotWinners results under the PLAYERWINNERLIST code. The list is null when the
 * key is missing.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerWinnerList : AbstractMessage
    {
        public PlayerWinnerList() : base(MessageConstants.PLAYERWINNERLIST, 0, 0)
        {

        }

        [JsonProperty(PropertyName = "winnerList", Required = Required.Default)]
        public List<PotWinners> winnerList { get; set; }
    }

}
