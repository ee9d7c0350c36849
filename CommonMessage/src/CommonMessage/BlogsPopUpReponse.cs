/*
 * Returns a single isShowPopUp flag under code 0x2000BD, one above BlogsPopUpRequest's 0x2000BC.
 */
using Newtonsoft.Json;
namespace CommonMessage {
[JsonConverter(typeof(JavaWrapper))]
public class BlogsPopUpReponse : AbstractMessage{
	public BlogsPopUpReponse():base(0x2000BD, 0L, 0L){}
	[JsonProperty(PropertyName = "isShowPopUp", Required = Required.Default)]//1
	public bool isShowPopUp{get;set;}
}
}
