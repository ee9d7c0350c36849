/*
 * Carries loyalty state under MessageConstants.PLAYERLOYALTYPOINTSDETAILS as separate fields for
 * club, status points, bonus and winnings, with no logic linking them. The class enforces no
 * ranges, so keeping rules such as statusPoints staying within maxStatusPoints is up to whoever
 * fills the message.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerLoyaltyPointsDetails : AbstractMessage
    {

        public PlayerLoyaltyPointsDetails() : base(MessageConstants.PLAYERLOYALTYPOINTSDETAILS,0,0){
        }

        [JsonProperty(PropertyName = "gid", Required = Required.Default)]
        public Int32 gid { get; set; }
        /// <summary>
        /// bonusMultiplier is a double, so a value such as 1.5 round-trips exactly, while 1.1 is
        /// held as the nearest binary value.
        /// </summary>
        [JsonProperty(PropertyName = "bonusMultiplier", Required = Required.Default)]
        public double bonusMultiplier { get; set; }
        [JsonProperty(PropertyName = "clubId", Required = Required.Default)]
        public Int32 clubId { get; set; }
        [JsonProperty(PropertyName = "clubName", Required = Required.Default)]
        public String clubName { get; set; }
        [JsonProperty(PropertyName = "statusPoints", Required = Required.Default)]
        public Int32 statusPoints { get; set; }
        [JsonProperty(PropertyName = "maxStatusPoints", Required = Required.Default)]
        public Int32 maxStatusPoints { get; set; }
        [JsonProperty(PropertyName = "bonusTimer", Required = Required.Default)]
        public Int64 bonusTimer { get; set; }
        /// <summary>
        /// wonAmt and maxWonAmt are Int64, while statusPoints and maxStatusPoints are Int32, so the
        /// amounts can go past 2147483647 but the points cannot.
        /// </summary>
        [JsonProperty(PropertyName = "wonAmt", Required = Required.Default)]
        public Int64 wonAmt { get; set; }
        [JsonProperty(PropertyName = "customTag", Required = Required.Default)]
        public String customTag { get; set; }
        [JsonProperty(PropertyName = "isFirstHBetWin", Required = Required.Default)]
        public Boolean isFirstHBetWin { get; set; }
        [JsonProperty(PropertyName = "prevClubId", Required = Required.Default)]
        public Int32 prevClubId { get; set; }
        [JsonProperty(PropertyName = "maxWonAmt", Required = Required.Default)]
        public Int64 maxWonAmt { get; set; }
    }
}
