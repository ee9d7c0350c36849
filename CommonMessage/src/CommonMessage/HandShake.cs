/*
 * Message with code 1048580 carrying service, user, session, device and app identifiers plus a
 * recon flag, serialized via JavaWrapper.
 */
using UnityEngine;
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class HandShake : AbstractMessage {

	public HandShake() : base(1048580, 0L, 0L) { }
	
	[JsonProperty(PropertyName = "serviceID", Required = Required.Default)]
	public int serviceID { get; set; }
	[JsonProperty(PropertyName = "fbUid", Required = Required.Default)]
	public long fbUid { get; set; }
	/// <summary>
	/// Being a bool, it is false on a new instance unless a sender sets it.
	/// </summary>
	[JsonProperty(PropertyName = "recon", Required = Required.Default)]
	public bool recon { get; set; }
	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId { get; set; }
	/// <summary>
	/// sessionId and deviceId stay null unless set; fbUid, gameId, serviceID and appType default to
	/// zero.
	/// </summary>
	[JsonProperty(PropertyName = "sessionId", Required = Required.Default)]
	public string sessionId { get; set; }
	[JsonProperty(PropertyName = "deviceId", Required = Required.Default)]
	public string deviceId { get; set; }
	[JsonProperty(PropertyName = "appType", Required = Required.Default)]
	public int appType { get; set; }
}
}
