/*
 * Message with code 2097178 gathering identity, device, session and client details into one
 * payload, serialized through JavaWrapper; the class only stores values and runs no checks.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GetUserIDRequest : AbstractMessage{

	public GetUserIDRequest () : base(2097178, 0L, 0L) { }

	/// <summary>
	/// Every string field here is null on a new instance and every int or long is zero, so a sender
	/// must set whatever the receiver expects.
	/// </summary>
	[JsonProperty(PropertyName = "email", Required = Required.Default)]
	public string email { get; set; }

	[JsonProperty(PropertyName = "name", Required = Required.Default)]
	public string name { get; set; }

	[JsonProperty(PropertyName = "fbUid", Required = Required.Default)]
	public long fbUid { get; set; }

	[JsonProperty(PropertyName = "regKey", Required = Required.Default)]
	public string regKey { get; set; }

	[JsonProperty(PropertyName = "source", Required = Required.Default)]
	public string source { get; set; }

	[JsonProperty(PropertyName = "loginChannel", Required = Required.Default)]
	public int loginChannel { get; set; }

	[JsonProperty(PropertyName = "deviceId", Required = Required.Default)]
	public string deviceId { get; set; }

	[JsonProperty(PropertyName = "acqGame", Required = Required.Default)]
	public int acqGame { get; set; }

	[JsonProperty(PropertyName = "skinId", Required = Required.Default)]
	public int skinId { get; set; }

	[JsonProperty(PropertyName = "sessionId", Required = Required.Default)]
	public string sessionId { get; set; }

	[JsonProperty(PropertyName = "versionNo", Required = Required.Default)]
	public string versionNo { get; set; }

	[JsonProperty(PropertyName = "cityName", Required = Required.Default)]
	public string cityName { get; set; }

	/// <summary>
	/// List of longs, null rather than empty until assigned.
	/// </summary>
	[JsonProperty(PropertyName = "fbidList", Required = Required.Default)]
	public List<long> fbidList { get; set; }

	/// <summary>
	/// platForm keeps its mixed-case key exactly, because PropertyName fixes the spelling.
	/// </summary>
	[JsonProperty(PropertyName = "platForm", Required = Required.Default)]
	public string platForm { get; set; }

	/// <summary>
	/// deviceId1 and idType1 form a second pair beside deviceId and idType; the keys are distinct,
	/// so both pairs can be sent together.
	/// </summary>
	[JsonProperty(PropertyName = "idType", Required = Required.Default)]
	public int idType { get; set; }

	[JsonProperty(PropertyName = "deviceId1", Required = Required.Default)]
	public string deviceId1 { get; set; }

	[JsonProperty(PropertyName = "idType1", Required = Required.Default)]
	public int idType1 { get; set; }

	[JsonProperty(PropertyName = "fbBusinessToken", Required = Required.Default)]
	public string fbBusinessToken { get; set; }

	/// <summary>
	/// appType also appears on HandShake under the same key.
	/// </summary>
	[JsonProperty(PropertyName = "appType", Required = Required.Default)]
	public int appType { get; set; }


}
}
