/*
 * Message with code 2097355, one below GiftHistoryDetails' code, and no fields of its own.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class GiftHistoryReq : AbstractMessage {

	public GiftHistoryReq() : base(2097355, 0L, 0L) { }

}
}
