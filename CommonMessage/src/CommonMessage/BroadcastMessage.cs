/*
 * Carries message text, a list of string parameters and a nested JackpotBroadcastCriteria object
 * under code 0x10000A. The list and the object are both null until assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class BroadcastMessage : AbstractMessage{
	public BroadcastMessage():base(0x10000A, 0L, 0L){}
	[JsonProperty(PropertyName = "message", Required = Required.Default)]//1
	public string message{get;set;}

	/// <summary>
	/// The JSON key is params, which is a C# keyword, so the property is named paramsList and only
	/// this attribute links the two.
	/// </summary>
	[JsonProperty(PropertyName = "params", Required = Required.Default)]//2
	public List<string> paramsList{get;set;}

	[JsonProperty(PropertyName = "broadcastCriteria", Required = Required.Default)]
//3
	public JackpotBroadcastCriteria broadcastCriteria{get;set;}
}
}
