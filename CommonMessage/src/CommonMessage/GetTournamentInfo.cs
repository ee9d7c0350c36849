/*
 * Message with code 7340053 carrying a long tournamentId and an int gameId, the same pair as
 * GetTournamentLeaderBoard and GetTournamentPrizes.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetTournamentInfo : AbstractMessage {

	
	public GetTournamentInfo() : base(7340053, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
	public long tournamentId { get; set; }
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId { get; set; }
}
}
