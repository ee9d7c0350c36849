/*
 * Request message carrying game, skin and VIP ids plus a changeDeal flag, serialized through the
 * JavaWrapper converter under the JSON names given in its attributes.
 */
namespace CommonMessage
{
using Newtonsoft.Json;

[JsonConverter(typeof(JavaWrapper))]
public class VIPShopRequest : AbstractMessage
{
    /// <summary>
    /// Fixes the message constant to VIPSHOPREQUEST and passes zero for both long base arguments.
    /// </summary>
    public VIPShopRequest():base(MessageConstants.VIPSHOPREQUEST, 0L, 0L)
	{
	}

	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId{ get; set;}

	[JsonProperty(PropertyName = "skinId", Required = Required.Default)]
	public int skinId{ get; set;}

	[JsonProperty(PropertyName = "vipId", Required = Required.Default)]
	public int vipId{ get; set;}

	[JsonProperty(PropertyName = "changeDeal", Required = Required.Default)]
	public bool changeDeal{ get; set;}
}
}
