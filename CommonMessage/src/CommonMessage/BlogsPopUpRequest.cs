/*
 * Sends an int noNewBlogs under code 0x2000BC, paired by number with BlogsPopUpReponse.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class BlogsPopUpRequest : AbstractMessage{
	public BlogsPopUpRequest():base(0x2000BC, 0L, 0L){}
	[JsonProperty(PropertyName = "noNewBlogs", Required = Required.Default)]//1
	public int noNewBlogs{get;set;}
}
}
