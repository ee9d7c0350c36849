/*
 * Wraps one List<long> of ticket values under code 0x20007B. The list has no initializer, so a new
 * instance holds null, not an empty list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AllLotteryTicket : AbstractMessage{
	public AllLotteryTicket():base(0x20007B, 0L, 0L){}
	[JsonProperty(PropertyName = "ticketList", Required = Required.Default)]
//1
	public List<long> ticketList{get;set;}}}
