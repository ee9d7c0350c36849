/*
 * Goes through the JavaWrapper converter set on the class; a key missing from input leaves its
 * property null or false rather than failing.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    /// <summary>
    /// Avatar data, with code 2097336. It follows PlayerAvatarRequest at 2097335.
    /// </summary>
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayerAvatarInfo : AbstractMessage
    {

        public PlayerAvatarInfo() : base(MessageConstants.PLAYERAVATARINFO,0,0){
        }

        /// <summary>
        /// Serialised keys AvatarName and AvatarImage begin with a capital letter, unlike
        /// setToAvatar.
        /// </summary>
        [JsonProperty(PropertyName = "AvatarName", Required = Required.Default)]
        public String AvatarName { get; set; }
        [JsonProperty(PropertyName = "AvatarImage", Required = Required.Default)]
        public String AvatarImage { get; set; }
        [JsonProperty(PropertyName = "setToAvatar", Required = Required.Default)]
        public Boolean setToAvatar { get; set; }
    }
}
