/*
 * Defines the MYSTERYBONUSDETAILS message, holding a long coolOff, two lists of long chip values
 * and a long resultChips.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CommonMessage
{
	[JsonConverter(typeof(JavaWrapper))]
	public class MysteryBonusDetails : AbstractMessage
	{
		public MysteryBonusDetails () : base (MessageConstants.MYSTERYBONUSDETAILS, 0,0)
		{

		}
		[JsonProperty(PropertyName = "coolOff", Required = Required.Default)]
        public long coolOff { get; set;}
        
		/// <summary>
		/// The constructor creates no lists, so chips and powerChips stay null until they are
		/// assigned; check for null before iterating them.
		/// </summary>
		[JsonProperty(PropertyName = "chips", Required = Required.Default)]
		public List<long> chips { get; set;}
		
		[JsonProperty(PropertyName = "powerChips", Required = Required.Default)]
		public List<long> powerChips { get; set;}
		
		[JsonProperty(PropertyName = "resultChips", Required = Required.Default)]
        public long resultChips { get; set;}

	}
}
