/*
 * Message derived from AbstractMessage, serialized via JavaWrapper, with code 7340033 and three
 * numeric payload fields.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class FindMeATournamentGame : AbstractMessage {

	
	public FindMeATournamentGame() : base(7340033, 0L, 0L) { }
	
	/// <summary>
	/// Only tournamentId is a long; the other two are ints.
	/// </summary>
	[JsonProperty(PropertyName = "tournamentId", Required = Required.Default)]
	public long tournamentId { get; set; }
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId { get; set; }
	[JsonProperty(PropertyName = "entryFeeChipType", Required = Required.Default)]
	public int entryFeeChipType { get; set; }
}
}
