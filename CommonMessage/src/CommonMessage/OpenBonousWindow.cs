/*
 * Declares no properties of its own and only fixes the OPENBONOUSWINDOW type for AbstractMessage.
 */
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class OpenBonousWindow : AbstractMessage 
    {
        public OpenBonousWindow() : base(MessageConstants.OPENBONOUSWINDOW, 0, 0) 
        {

        }
    }
}
