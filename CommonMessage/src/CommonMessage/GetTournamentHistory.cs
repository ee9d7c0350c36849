/*
 * Message that adds no fields beyond the base code 7340047.
 */
using Newtonsoft.Json;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetTournamentHistory : AbstractMessage{

	public GetTournamentHistory() : base(7340047, 0L, 0L) { }

}
}
