/*
 * Derives from AbstractPopup rather than AbstractMessage, passing code 2097282, and carries a
 * showpopup bool plus a list of image strings that is null until set.
 */
using System.Collections.Generic;
using UnityEngine;

using Newtonsoft.Json;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class HowtoEarnpopup : AbstractPopup{

	public HowtoEarnpopup () : base(2097282, 0L, 0L) { }

	[JsonProperty(PropertyName = "showpopup", Required = Required.Default)]
	public bool showpopup { get; set; }

	[JsonProperty(PropertyName = "image", Required = Required.Default)]
	public List<string> image { get; set; }
}
}
