/*
 * Defines the mega bonus socket messages: a claim request with no payload, a claim response
 * carrying a game id and reward, and a details message describing challenge progress. Each class
 * passes its message type and two zeros to the AbstractMessage constructor and is serialized
 * through the JavaWrapper converter. JSON names match the property names. Because every property
 * uses Required.Default, a field missing from the JSON leaves its default value (0, false or null)
 * instead of failing deserialization.
 */
using UnityEngine;

namespace CommonMessage
{
    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))]
    public class MegaBonusClaimRequest : AbstractMessage
    {
        /// <summary>
        /// The request carries only its type id; there are no fields to fill before sending.
        /// </summary>
        public MegaBonusClaimRequest() : base(2097398, 0, 0)
        {

        }
    }

    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))]
    public class MegaBonusClaimResponse : AbstractMessage
    {
        public MegaBonusClaimResponse() : base(MessageConstants.MEGABONUSCLAIMRESPONSE, 0, 0)
        {

        }

        /// <summary>
        /// Game the reward applies to, in the same id space as the GameConstants game ids compared
        /// in MegaBonusGotBonus.setData.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "gid", Required = Newtonsoft.Json.Required.Default)]
        public int gid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "rewardAmt", Required = Newtonsoft.Json.Required.Default)]
        public long rewardAmt { get; set; }
    }

    [Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))]
    public class MegaBonusDetails : AbstractMessage
    {
        public MegaBonusDetails() : base(MessageConstants.MEGABONUSDETAILS, 0, 0)
        {

        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "gid", Required = Newtonsoft.Json.Required.Default)]
        public int gid { get; set; }


        [Newtonsoft.Json.JsonProperty(PropertyName = "bootAmount", Required = Newtonsoft.Json.Required.Default)]
        public long bootAmount { get; set; }

        /// <summary>
        /// Tracking reports the games left as targetedGCount minus currentGCount, e.g. 10 targeted
        /// and 7 current gives 3.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "targetedGCount", Required = Newtonsoft.Json.Required.Default)]
        public int targetedGCount { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "currentGCount", Required = Newtonsoft.Json.Required.Default)]
        public int currentGCount { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "timeLeft", Required = Newtonsoft.Json.Required.Default)]
        public long timeLeft { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "bonusAmount", Required = Newtonsoft.Json.Required.Default)]
        public long bonusAmount { get; set; }

        /// <summary>
        /// Tracking replaces spaces here with "z", so "Classic Mode" is logged as "ClassiczMode".
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "gameType", Required = Newtonsoft.Json.Required.Default)]
        public string gameType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "lobbyId", Required = Newtonsoft.Json.Required.Default)]
        public int lobbyId { get; set; }

        
         [Newtonsoft.Json.JsonProperty(PropertyName = "isNew", Required = Newtonsoft.Json.Required.Default)]
        public bool isNew { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "animationTimer", Required = Newtonsoft.Json.Required.Default)]
        public long animationTimer { get; set; }
    }

}
