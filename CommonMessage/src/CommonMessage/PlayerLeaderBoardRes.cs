/*
 * Returns a leaderboard under MessageConstants.PLAYERLEADERBOARDRES as a player count plus two
 * TournamentPlayerDetails fields. These are single objects rather than lists, so one reply holds
 * at most one of each, and either is null when unset.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerLeaderBoardRes : AbstractMessage
    {

        public PlayerLeaderBoardRes() : base(MessageConstants.PLAYERLEADERBOARDRES,0,0){
        }

        [JsonProperty(PropertyName = "noOfPlayers", Required = Required.Default)]
        public Int32 noOfPlayers { get; set; }
        [JsonProperty(PropertyName = "playerLeaderBoard", Required = Required.Default)]
        public TournamentPlayerDetails playerLeaderBoard { get; set; }
        [JsonProperty(PropertyName = "lastPrizeWinner", Required = Required.Default)]
        public TournamentPlayerDetails lastPrizeWinner { get; set; }
    }
}
