/*
 * Message whose only payload is a list of longs, serialized via JavaWrapper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class FetchCoolOffPlayers : AbstractMessage{

	public FetchCoolOffPlayers() : base(5242893, 0L, 0L) { }

	/// <summary>
	/// Has no initializer, so it is null, not empty, until assigned.
	/// </summary>
	[JsonProperty(PropertyName = "coolOffPlayers", Required = Required.Default)]
	public List<long> coolOffPlayers { get; set; }

}
}
