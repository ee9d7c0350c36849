using Newtonsoft.Json;

namespace RummyMessage
{
	/// <summary>
	/// One switch choice inside SwitchPopUpResponse.availableSwitchOPtion. It names a target by
	/// gid, template and game limit, along with a reward and display text.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]

	public class SwitchTableDetail : AbstractMessage
	{
		/// <summary>
		/// The identifier is one above SwitchPopUpResponse's. Keep the two distinct, because each
		/// class here passes its own number and the two zero longs to the base.
		/// </summary>
		public SwitchTableDetail ():  base ( MessageConstants.SWITCHTABLEDETAIL  , 0L , 0L ) {
		}
		//<member data type='int' name='id'/>
		[JsonProperty(PropertyName = "id" , Required = Required.AllowNull)]
		public int id { get; set; }
		//<member data type='string' name='text'/>
		[JsonProperty(PropertyName = "text" , Required = Required.AllowNull)]
		public  string text { get; set; }
		//<member data type='string' name='target'/>
		[JsonProperty(PropertyName = "target" , Required = Required.AllowNull)]
		public  string target { get; set; }
		//<member data type='long' name='reward'/>
		[JsonProperty(PropertyName = "reward" , Required = Required.AllowNull)]
		public long reward { get; set; }
		//<member data type='int' name='targetGid'/>
		[JsonProperty(PropertyName = "targetGid" , Required = Required.AllowNull)]
		public int targetGid { get; set; }
		//<member data type='int' name='targetTemplateId'/>
		[JsonProperty(PropertyName = "targetTemplateId" , Required = Required.AllowNull)]
		public int targetTemplateId { get; set; }
		//<member data type='long' name='targetGameLimit'/>
		[JsonProperty(PropertyName = "targetGameLimit" , Required = Required.AllowNull)]
		public long targetGameLimit { get; set; }
		//<member data type='bool' name='isFixedLimit'/>
		[JsonProperty(PropertyName = "isFixedLimit" , Required = Required.AllowNull)]
		public bool isFixedLimit { get; set; }

	}
}
