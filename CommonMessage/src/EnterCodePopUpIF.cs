/*
 * Popup where the player types a referral code. Submitting non-empty text hands it to
 * ParentController for validation and empties the field, while OnUpdateText keeps a copy of the
 * text. When the popup closes, that copy is sent to tracking along with a screen name taken from
 * the current scene index and whether Facebook is logged in.
 */
using CommonLibrary;
using UnityEngine;
using UnityEngine.UI;

public class EnterCodePopUpIF : BasePopup
{
	public InputField codeInputField;
	public static EnterCodePopUpIF instance;
	/// <summary>
	/// Copy taken by OnUpdateText and read by popupClosed for the St2 tracking field.
	/// </summary>
	private string codeEntered;

	private void Awake()
	{
		instance = this;
	}

	private new void OnEnable()
	{
		base.OnEnable();
		
	}

	/// <summary>
	/// Closes the popup and swaps the invite popup's small code text and claim button for the large
	/// code text; InviteFriendsScript.instance must already be set.
	/// </summary>
	public void ClearClaimRefBonus()
	{
		
		hidePopup ();
		InviteFriendsScript.instance.refCodeTxtSmall.SetActive(false);
        InviteFriendsScript.instance.claimRefBonusBtn.SetActive(false);
		InviteFriendsScript.instance.refCodeTxtBig.SetActive(true);

	}

	public void OnEnterClicked()
	{
		// Empty text only shows a toast and keeps the popup open; validation is never requested
		// for it.
		if (string.IsNullOrEmpty (codeInputField.text)) {
			NativeCall.Instance.showToast ("Enter Valid Code.!");
		} else {
			ParentController.Instance.ValidateEnteredCode (codeInputField.text);
			codeInputField.text = string.Empty;
		}
	}

	public void OnUpdateText()
	{
		codeEntered = string.Empty+ codeInputField.text;
	}

	protected override void popupClosed (CloseType closeType)
	{
		codeInputField.text = string.Empty;
		TrackingData data = TrackingData.Instance;
		// Scene indexes 3, 4, 6 and 8 name lobbies and 5, 7 and 9 name games; any other index sets
		// no St1 here.
		if (BaseController.Instance.currentSceneIndex == 3)
			data.setSt1 ("MainLobby");
		else if (BaseController.Instance.currentSceneIndex == 4)
			data.setSt1 ("UTPLobby");
		else if (BaseController.Instance.currentSceneIndex == 6)
			data.setSt1 ("URLobby");
		else if (BaseController.Instance.currentSceneIndex == 8)
			data.setSt1 ("PokerLobby");
		else if (BaseController.Instance.currentSceneIndex == 5)
			data.setSt1 ("UTPGame");
		else if (BaseController.Instance.currentSceneIndex == 7)
			data.setSt1 ("URGame");
		else if (BaseController.Instance.currentSceneIndex == 9)
			data.setSt1 ("PokerGame");

		data.setSt2 (string.Empty+codeEntered);

		if (Facebook.Unity.FB.IsLoggedIn)
			data.setSt3 ("1");
		else
			data.setSt3 ("0");

		
		

		data.setName ("EnterCode");
		data.setValue ("0");
		TrackingUtility.getInstance ().trackAction (data);
	}
}
