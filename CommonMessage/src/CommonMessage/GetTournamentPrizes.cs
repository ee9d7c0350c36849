/*
 * Message with code 7340046 carrying a long tournamentId and an int gameId, both zero when never
 * set.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetTournamentPrizes : AbstractMessage {

	
	public GetTournamentPrizes() : base(7340046, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
	public long tournamentId { get; set; }
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId { get; set; }
}
}
