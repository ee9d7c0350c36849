/*
 * This message has no fields of its own. Only the SHOWCARDSREQUEST code passed to AbstractMessage
 * distinguishes it.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class ShowCardsRequest : AbstractMessage
    {
        public ShowCardsRequest() : base(MessageConstants.SHOWCARDSREQUEST, 0, 0)
        {

        }
    }
}
