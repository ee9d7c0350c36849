/*
 * Message holding workemployerid and workemployername, tagged WORK and serialized through
 * JavaWrapper; absent fields deserialize to 0 and null.
 */
namespace CommonMessage
{
using Newtonsoft.Json;

[JsonConverter(typeof(JavaWrapper))]
public class Work : AbstractMessage
{
    public Work():base(MessageConstants.WORK, 0L, 0L)
	{
	}

	[JsonProperty(PropertyName = "workemployerid", Required = Required.Default)]
	public long workemployerid{ get; set;}

	[JsonProperty(PropertyName = "workemployername", Required = Required.Default)]
	public string workemployername{ get; set;}
}
}
