/*
 * Reports a play-now failure under MessageConstants.PLAYNOWFAILURE with a single Int32 id, which
 * is 0 on a new object.
 */
using System;
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class PlayNowFailure : AbstractMessage
    {

        public PlayNowFailure() : base(MessageConstants.PLAYNOWFAILURE,0,0){
        }

        [JsonProperty(PropertyName = "id", Required = Required.Default)]
        public Int32 id { get; set; }
    }
}
