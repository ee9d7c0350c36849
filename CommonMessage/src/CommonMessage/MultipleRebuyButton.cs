/*
 * Defines the MULTIPLEREBUYBUTTON message, carrying a chip balance, an entry fee, a rebuy amount
 * and an int chip type.
 */
using Newtonsoft.Json;
namespace CommonMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class MultipleRebuyButton: AbstractMessage
	{
		public MultipleRebuyButton (): base(MessageConstants.MULTIPLEREBUYBUTTON, 0,0)
		{

		}
        /// <summary>
        /// chipBal and rebuyInRegChips are long, so they can hold amounts above int's 2,147,483,647
        /// limit, which entryFee cannot.
        /// </summary>
        [JsonProperty(PropertyName = "chipBal", Required = Required.Default)]
		public long chipBal {get; set;}
        [JsonProperty(PropertyName = "entryFee", Required = Required.Default)]
		public int entryFee {get; set;}
        [JsonProperty(PropertyName = "rebuyInRegChips", Required = Required.Default)]
		public long rebuyInRegChips {get; set;}
		[JsonProperty(PropertyName = "rebuyChipType", Required = Required.Default)]
		public int rebuyChipType {get; set;}
		
	}
}
