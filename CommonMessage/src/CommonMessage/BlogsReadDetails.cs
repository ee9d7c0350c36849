/*
 * Pairs a long lastBlogsRead with a url and an int type under code 0x2000BA. No unit for the long
 * is declared here.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class BlogsReadDetails : AbstractMessage{
	public BlogsReadDetails():base(0x2000BA, 0L, 0L){}
	[JsonProperty(PropertyName = "lastBlogsRead", Required = Required.Default)]//1
	public long lastBlogsRead{get;set;}

	[JsonProperty(PropertyName = "url", Required = Required.Default)]//2
	public string url{get;set;}

	[JsonProperty(PropertyName = "type", Required = Required.Default)]//3
	public int type{get;set;}
}
}
