/*
 * Two long amounts, sellerBankAmt and plchipBal, sent under the SELLERBANKDEAL code through the
 * JavaWrapper converter. Each amount reads 0 when its key is missing.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace TeenpattiMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class SellerBankDeal : AbstractMessage
    {
        public SellerBankDeal() : base(MessageConstants.SELLERBANKDEAL, 0, 0)
        {

        }

        [JsonProperty(PropertyName = "sellerBankAmt", Required = Required.Default)]
        public long sellerBankAmt { get; set; }

        [JsonProperty(PropertyName = "plchipBal", Required = Required.Default)]
        public long plchipBal { get; set; }
    }
}
