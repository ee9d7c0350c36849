/*
 * Describes one VIP shop deal as a message. The constructor fixes its type code, each property
 * maps to the JSON key named in its attribute, and conversion goes through the JavaWrapper
 * converter attached to the class.
 */
namespace CommonMessage
{
using Newtonsoft.Json;

/// <summary>
/// Server message describing one VIP shop deal; JavaWrapper handles the JSON conversion.
/// </summary>
[JsonConverter(typeof(JavaWrapper))]
public class VIPShopDetails : AbstractMessage
{
    /// <summary>
    /// Passes the VIPSHOPDETAILS type code and 0L for both other base arguments; properties keep
    /// their C# defaults until they are set.
    /// </summary>
    public VIPShopDetails():base(MessageConstants.VIPSHOPDETAILS, 0L, 0L)
	{
	}

	[JsonProperty(PropertyName = "chipType", Required = Required.Default)]
	public int chipType{ get; set;}

	/// <summary>
	/// Declared long, unlike the int fields around it, so chip counts beyond the int range fit.
	/// </summary>
	[JsonProperty(PropertyName = "chips", Required = Required.Default)]
	public long chips{ get; set;}

	/// <summary>
	/// Price is a float, so fractional amounts are kept, unlike the whole-number chips and discount
	/// fields.
	/// </summary>
	[JsonProperty(PropertyName = "price", Required = Required.Default)]
	public float price{ get; set;}

	[JsonProperty(PropertyName = "vipdealId", Required = Required.Default)]
	public int vipdealId{ get; set;}

	[JsonProperty(PropertyName = "gameId", Required = Required.Default)]
	public int gameId{ get; set;}

	[JsonProperty(PropertyName = "skinid", Required = Required.Default)]
	public int skinid{ get; set;}

	[JsonProperty(PropertyName = "discount", Required = Required.Default)]
	public int discount{ get; set;}

	[JsonProperty(PropertyName = "offerType", Required = Required.Default)]
	public int offerType{ get; set;}

	/// <summary>
	/// Kept as long, so the value may exceed the int range.
	/// </summary>
	[JsonProperty(PropertyName = "expiryTime", Required = Required.Default)]
	public long expiryTime{ get; set;}

	[JsonProperty(PropertyName = "productId", Required = Required.Default)]
	public int productId{ get; set;}

	[JsonProperty(PropertyName = "rate", Required = Required.Default)]
	public int rate{ get; set;}
}
}
