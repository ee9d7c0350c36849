/*
 * Declares no properties; the class adds only code 0x200056 to AbstractMessage.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class BuyTimePopup : AbstractMessage{
	public BuyTimePopup():base(0x200056, 0L, 0L){}
}
}
