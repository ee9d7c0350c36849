/*
 * Declares no properties; the class adds only code 0x200089 to AbstractMessage.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AdhocPlayerDetailsResponse : AbstractMessage{
	public AdhocPlayerDetailsResponse():base(0x200089, 0L, 0L){}
}
}
