/*
 * Requests player details under MessageConstants.PLAYERREQUEST, using a list of Int64 ids together
 * with a type code, gameId and fbUId.
 */
using System;
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerRequest : AbstractMessage
    {

        public PlayerRequest() : base(MessageConstants.PLAYERREQUEST,0,0){
        }

        /// <summary>
        /// requestedPlayers is null on a new object. List&lt;Int64&gt; keeps duplicates, so a
        /// repeated id is sent repeated.
        /// </summary>
        [JsonProperty(PropertyName = "requestedPlayers", Required = Required.Default)]
        public List<Int64> requestedPlayers { get; set; }
        [JsonProperty(PropertyName = "type", Required = Required.Default)]
        public Int32 type { get; set; }
        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public Int32 gameId { get; set; }
        [JsonProperty(PropertyName = "fbUId", Required = Required.Default)]
        public Int64 fbUId { get; set; }
    }
}
