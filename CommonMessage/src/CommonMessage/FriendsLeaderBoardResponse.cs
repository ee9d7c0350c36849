/*
 * Uses the code one above FriendsLeaderBoardRequest's and carries a list of
 * LeaderBoardsFriendsDetail entries, null until assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class FriendsLeaderBoardResponse : AbstractMessage {

	
	public FriendsLeaderBoardResponse() : base(2097175, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "leaderBoardsFriendsDetail", Required = Required.Default)]
	public List<LeaderBoardsFriendsDetail> leaderBoardsFriendsDetail { get; set; }
}
}
