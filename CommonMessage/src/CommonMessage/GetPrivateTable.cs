/*
 * Message with code 3145737 that carries both a string codeValue and a long code, alongside chips
 * and gameId.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetPrivateTable : AbstractMessage {

	
	public GetPrivateTable() : base(3145737, 0L, 0L) { }
	
	/// <summary>
	/// Nothing links codeValue and code here; each is set and sent on its own.
	/// </summary>
	[JsonProperty(PropertyName = "codeValue", Required = Required.Default)]
	public string codeValue { get; set; }
	[JsonProperty(PropertyName = "chips", Required = Required.Default)]
	public long chips { get; set; }
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId { get; set; }
	[JsonProperty(PropertyName = "code", Required = Required.Default)]
	public long code { get; set; }
}
}
