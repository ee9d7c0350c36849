/*
 * Holds playerIdList, a list of long player ids, under MessageConstants.PLAYERSEQ; the list is
 * null until assigned.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerSeq : AbstractMessage
    {
        public PlayerSeq() : base(MessageConstants.PLAYERSEQ, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "playerIdList", Required = Required.Default)]
        public List<long> playerIdList { get; set; }
    }
}
