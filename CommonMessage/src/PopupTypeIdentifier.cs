/// <summary>
/// AbstractPopup.type values of the popups the lobby opens from a PopupList.
/// </summary>
public class PopupTypeIdentifier
{
	public enum PopupType
	{
		RATE_US = 1,
		INVITE_FRIEND = 2,
		FREECHIPSVIDEOADS = 3
	}
}
