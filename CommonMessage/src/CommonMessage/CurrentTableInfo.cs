using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// Sent at login when the player is still seated at a table: gid picks the game scene, tableId the table to rejoin (0 for none).
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class CurrentTableInfo : AbstractMessage
	{
		public CurrentTableInfo() : base(MessageConstants.CURRENTTABLEINFO, 0L, 0L)
		{
		}

		[JsonProperty(PropertyName = "gid", Required = Required.Default)]
		public int gid { get; set; }

		[JsonProperty(PropertyName = "tableId", Required = Required.Default)]
		public long tableId { get; set; }
	}
}
