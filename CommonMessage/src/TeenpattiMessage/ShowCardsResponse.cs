/*
 * A reply under the SHOWCARDSRESPONSE code, carrying the hand as a list of strings together with a
 * nested GamePlayTurn object.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class ShowCardsResponse : AbstractMessage
    {
        public ShowCardsResponse() : base(MessageConstants.SHOWCARDSRESPONSE, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "playerHandCard", Required = Required.Default)]
        public List<string> playerHandCard { get; set; }


        /// <summary>
        /// This nested object is null whenever the playerTurn key is absent, so check it before
        /// use.
        /// </summary>
        [JsonProperty(PropertyName = "playerTurn", Required = Required.Default)]
        public GamePlayTurn playerTurn { get; set; }
    }
}
