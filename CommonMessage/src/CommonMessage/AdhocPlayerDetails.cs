/*
 * Carries a phone, an email and a gid under code 0x200088.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class AdhocPlayerDetails : AbstractMessage{
	public AdhocPlayerDetails():base(0x200088, 0L, 0L){}
	/// <summary>
	/// phone is a long, so leading zeros and a plus sign cannot be kept: 0123 is stored as 123.
	/// </summary>
	[JsonProperty(PropertyName = "phone", Required = Required.Default)]//1
	public long phone{get;set;}

	[JsonProperty(PropertyName = "email", Required = Required.Default)]//2
	public string email{get;set;}

	[JsonProperty(PropertyName = "gid", Required = Required.Default)]//3
	public int gid{get;set;}
}
}
