/*
 * Message with code 7340038 whose payload, a long tournamentId and an int gameId, matches
 * GetTournamentInfo's; only the class and base code differ.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetTournamentLeaderBoard : AbstractMessage {

	
	public GetTournamentLeaderBoard() : base(7340038, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
	public long tournamentId { get; set; }
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId { get; set; }
}
}
