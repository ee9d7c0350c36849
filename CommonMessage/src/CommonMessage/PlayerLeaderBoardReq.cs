/*
 * Requests a leaderboard under MessageConstants.PLAYERLEADERBOARDREQ, identified by an Int64
 * tournamentId and an Int32 gameId. Both read 0 until set.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerLeaderBoardReq : AbstractMessage
    {

        public PlayerLeaderBoardReq() : base(MessageConstants.PLAYERLEADERBOARDREQ,0,0){
        }

        [JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
        public Int64 tournamentId { get; set; }
        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public Int32 gameId { get; set; }
    }
}
