using Newtonsoft.Json;

namespace CommonMessage
{
	/// <summary>
	/// An education entry of FacebookDetails; the client sends the list empty.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class Education : AbstractMessage
	{
		public Education() : base(MessageConstants.EDUCATION, 0L, 0L)
		{
		}
	}
}
