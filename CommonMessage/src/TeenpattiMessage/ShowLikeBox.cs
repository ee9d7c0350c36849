/*
 * A fieldless message whose only content is the SHOWLIKEBOX code given to AbstractMessage.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
   [JsonConverter(typeof(JavaWrapper))]
    public class ShowLikeBox : AbstractMessage
    {
       public ShowLikeBox ():base(MessageConstants.SHOWLIKEBOX,0,0)
        {
        }
    }
}
