/*
 * Carries a player action under MessageConstants.PLAYERACTION as an Int32 type code and an Int64
 * fbuId. The Int64 width allows fbuId values beyond 2147483647.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerAction : AbstractMessage
    {

        public PlayerAction() : base(MessageConstants.PLAYERACTION,0,0){
        }

        [JsonProperty(PropertyName = "type", Required = Required.Default)]
        public Int32 type { get; set; }
        [JsonProperty(PropertyName = "fbuId", Required = Required.Default)]
        public Int64 fbuId { get; set; }
    }
}
