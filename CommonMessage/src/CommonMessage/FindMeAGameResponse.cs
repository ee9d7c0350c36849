/*
 * Uses the code right after FindMeAGame's, 3145730, and carries a single bool that is false until
 * set.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class FindMeAGameResponse : AbstractMessage {

	
	public FindMeAGameResponse() : base(3145730, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "result", Required = Required.Default)]
	public bool result { get; set; }
}
}
