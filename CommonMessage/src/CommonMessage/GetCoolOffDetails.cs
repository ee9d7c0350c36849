/*
 * Message that adds no fields of its own beyond the base code 5242894.
 */
using Newtonsoft.Json;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetCoolOffDetails : AbstractMessage{

	public GetCoolOffDetails () : base(5242894, 0L, 0L) { }

}
}
