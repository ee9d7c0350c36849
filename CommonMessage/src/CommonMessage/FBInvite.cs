/*
 * Message class built on AbstractMessage and serialized through the JavaWrapper converter; its
 * constructor fixes the base code 5242888, and its four numeric properties stay zero until set.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class FBInvite : AbstractMessage
{
	
	public FBInvite() : base(5242888, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "requestId", Required = Required.Default)]
	public long requestId { get; set; }
	[JsonProperty(PropertyName = "cnt", Required = Required.Default)]
	public int cnt { get; set; }
	[JsonProperty(PropertyName = "fbuid", Required = Required.Default)]
	public long fbuid { get; set; }
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId { get; set; }
}
}
