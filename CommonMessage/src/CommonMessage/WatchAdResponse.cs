/*
 * Response message with a single long status, tagged WATCHADRESPONSE and serialized through
 * JavaWrapper.
 */
namespace CommonMessage
{
using Newtonsoft.Json;

[JsonConverter(typeof(JavaWrapper))]
public class WatchAdResponse : AbstractMessage
{
    public WatchAdResponse():base(MessageConstants.WATCHADRESPONSE, 0L, 0L)
	{
	}

	[JsonProperty(PropertyName = "status", Required = Required.Default)]
	public long status{ get; set;}
}
}
