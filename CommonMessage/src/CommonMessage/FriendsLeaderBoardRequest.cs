/*
 * Message with code 2097174 carrying a list of long ids and an int game id via JavaWrapper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class FriendsLeaderBoardRequest : AbstractMessage {

	
	public FriendsLeaderBoardRequest() : base(2097174, 0L, 0L) { }
	
	/// <summary>
	/// Despite the singular key, this holds a list, which is null until assigned.
	/// </summary>
	[JsonProperty(PropertyName = "userId", Required = Required.Default)]
	public List<long> userId { get; set; }
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId { get; set; }
}
}
