/*
 * Holds two int mute settings, AutoPopExpireTime and MaxMuteCount, and writes the Newtonsoft.Json
 * names in full instead of using a using directive.
 */
namespace CommonMessage {
[Newtonsoft.Json.JsonConverter(typeof(JavaWrapper))]
public class ChatMuteAttribute : AbstractMessage{
	/// <summary>
	/// 2097377 in decimal equals 0x2000E1, which matches the hex form of the other codes.
	/// </summary>
	public ChatMuteAttribute():base(2097377,0L,0L){}
	[Newtonsoft.Json.JsonProperty(PropertyName = "AutoPopExpireTime", Required = Newtonsoft.Json.Required.Default)]
//1
	public int AutoPopExpireTime{get;set;}

	[Newtonsoft.Json.JsonProperty(PropertyName = "MaxMuteCount", Required = Newtonsoft.Json.Required.Default)]
//2
	public int MaxMuteCount{get;set;}
}
}
