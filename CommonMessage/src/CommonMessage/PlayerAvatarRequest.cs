/*
 * Carries an avatar change under MessageConstants.PLAYERAVATARREQUEST. setToAvatar is a flag
 * stored next to the AvatarName and AvatarImage strings, and nothing in the class links the flag
 * to whether those strings are set.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerAvatarRequest : AbstractMessage
    {

        public PlayerAvatarRequest() : base(MessageConstants.PLAYERAVATARREQUEST,0,0){
        }

        [JsonProperty(PropertyName = "setToAvatar", Required = Required.Default)]
        public Boolean setToAvatar { get; set; }
        /// <summary>
        /// AvatarName and AvatarImage start with a capital letter on the wire, unlike the other
        /// keys in this message.
        /// </summary>
        [JsonProperty(PropertyName = "AvatarName", Required = Required.Default)]
        public String AvatarName { get; set; }
        [JsonProperty(PropertyName = "AvatarImage", Required = Required.Default)]
        public String AvatarImage { get; set; }
        [JsonProperty(PropertyName = "gameId", Required = Required.Default)]
        public Int32 gameId { get; set; }
    }
}
