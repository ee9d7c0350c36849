namespace CommonMessage
{
using Newtonsoft.Json;

/// <summary>
/// Holds cool-off hours and a display count for a pop-up.
/// </summary>
[JsonConverter(typeof(JavaWrapper))]
public class ZaprDetails : AbstractMessage
{
    public ZaprDetails():base(MessageCodes.ZAPR_DETAILS)
	{
	}

	[JsonProperty(PropertyName = "coolOffHours", Required = Required.Default)]
	public int coolOffHours{ get; set;}

	[JsonProperty(PropertyName = "popUpDisplayCount", Required = Required.Default)]
	public int popUpDisplayCount{ get; set;}
}
}
