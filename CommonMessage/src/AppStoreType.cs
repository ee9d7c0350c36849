namespace AppStoreType
{
	/// <summary>
	/// appType of the login messages: the 24x7 store build sends 2, every other build 1 (as
	/// ReturningBonusPopup does).
	/// </summary>
	public enum AppStoreTypeConstants
	{
		STORE_GPLUS = 1,
		STORE_24X7 = 2
	}
}
