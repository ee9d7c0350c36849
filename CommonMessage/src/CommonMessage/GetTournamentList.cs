/*
 * Message with code 7340034 carrying only an int gameId, zero until set, via JavaWrapper.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetTournamentList : AbstractMessage {

	
	public GetTournamentList() : base(7340034, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId { get; set; }
}
}
