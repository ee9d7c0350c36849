/*
 * Message reporting providerName, adLength, watchLength and gid, tagged WATCHADSTATUS and
 * serialized through JavaWrapper; Required.Default lets any field be absent, which leaves it 0 or
 * null.
 */
namespace CommonMessage
{
using Newtonsoft.Json;

[JsonConverter(typeof(JavaWrapper))]
public class WatchAdStatus : AbstractMessage
{
    public WatchAdStatus():base(MessageConstants.WATCHADSTATUS, 0L, 0L)
	{
	}

	[JsonProperty(PropertyName = "providerName", Required = Required.Default)]
	public string providerName{ get; set;}

	[JsonProperty(PropertyName = "adLength", Required = Required.Default)]
	public long adLength{ get; set;}

	[JsonProperty(PropertyName = "watchLength", Required = Required.Default)]
	public long watchLength{ get; set;}

	[JsonProperty(PropertyName = "gid", Required = Required.Default)]
	public int gid{ get; set;}
}
}
