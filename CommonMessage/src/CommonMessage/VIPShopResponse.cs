/*
 * Response message holding a list of VIPShopDetails plus expiryInDays and expiredDealId, tagged
 * VIPSHOPRESPONSE and serialized through JavaWrapper.
 */
namespace CommonMessage
{

using System.Collections.Generic;
using Newtonsoft.Json;

[JsonConverter(typeof(JavaWrapper))]
public class VIPShopResponse : AbstractMessage
{
    public VIPShopResponse():base(MessageConstants.VIPSHOPRESPONSE, 0L, 0L)
	{
	}

    /// <summary>
    /// With Required.Default and no initializer, the list stays null when the JSON omits it.
    /// </summary>
    [JsonProperty(PropertyName = "VIPShopDetailsList", Required = Required.Default)]
    public List<VIPShopDetails> VIPShopDetailsList{ get; set;}

    [JsonProperty(PropertyName = "expiryInDays", Required = Required.Default)]
	public int expiryInDays{ get; set;}
    
	[JsonProperty(PropertyName = "expiredDealId", Required = Required.Default)]
	public int expiredDealId{ get; set;}
}
}
