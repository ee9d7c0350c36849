/*
 * Sends one long latestBlogsTime under code 0x2000BB, the code just after BlogsReadDetails.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class BlogsReadRequest : AbstractMessage{
	public BlogsReadRequest():base(0x2000BB, 0L, 0L){}
	[JsonProperty(PropertyName = "latestBlogsTime", Required = Required.Default)]//1
	public long latestBlogsTime{get;set;}
}
}
