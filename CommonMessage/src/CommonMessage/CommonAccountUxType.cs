namespace CommonMessage
{
	/// <summary>
	/// Values of CommonAccountUxRequest/Response.type: 1 the conversion info popup, 2 the
	/// conversion popup.
	/// </summary>
	public enum CommonAccountUxType
	{
		Account_Type_1 = 1,
		Account_Type_2 = 2
	}
}
