/*
 * Message carrying coolOffHours and popUpDisplayCount, tagged ZAPRDETAILS and serialized through
 * JavaWrapper, with absent fields left at 0.
 */
namespace CommonMessage
{
using Newtonsoft.Json;

[JsonConverter(typeof(JavaWrapper))]
public class ZaprDetails : AbstractMessage
{
    public ZaprDetails():base(MessageConstants.ZAPRDETAILS, 0L, 0L)
	{
	}

	[JsonProperty(PropertyName = "coolOffHours", Required = Required.Default)]
	public int coolOffHours{ get; set;}

	[JsonProperty(PropertyName = "popUpDisplayCount", Required = Required.Default)]
	public int popUpDisplayCount{ get; set;}
}
}
