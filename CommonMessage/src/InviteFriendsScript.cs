/*
 * Runs the invite-friends popup. SetData fills in the share texts, inserts or appends a referral
 * link carrying the player ID, and schedules downloads of the popup and share images. The invite
 * actions pass the share content to the native share call or to a Facebook app request. Each also
 * sends an invite-bonus request to the server and a tracking event. The popup opens the code-entry
 * and chips-added popups on layer2 and swaps its own buttons, while EnterCodePopUpIF reaches back
 * through the static instance to change the referral-code texts.
 */
using System.Collections.Generic;
using CommonLibrary;
using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InviteFriendsScript : BasePopup
{
	public static InviteFriendsScript instance;
	string popupHeader;
	string messageBody;
	string messageSubject;
	string path = string.Empty;
	public GameObject fbConnectBtn;
	public GameObject fbInviteFriendsBtn;
	public GameObject getChipsTxtGO;
	public GameObject claimRefBonusBtn;
	public GameObject refCodeTxtSmall;
	public GameObject refCodeTxtBig;
	string imagePath;
	string popupImgPath;
	string resultCode;
	string shareImg = string.Empty;
	public Text refCodeSmall;
	public Text refCodeBig;
	List<string> data = new List<string> ();
	protected SuccessfullChipsAddedPopUpIF successfulChipsAddedPopUp;
	protected EnterCodePopUpIF enterCodePopUp;
	public PlayerImageDataMono playerData;
	public Image whatsAppInviteImg, centerImage;

	private void Awake()
	{
		instance = this;
	}

	public void ShowSuccessfulPopUp()
	{
		// The popup comes from the preloaded prefab on layer2 and is made the last sibling, so it
		// draws above the invite popup.
		successfulChipsAddedPopUp = PrefabInstantiator.Instance.getLoadedPrefab<SuccessfullChipsAddedPopUpIF>(PopupLayer.Instance.layer2,true);
		successfulChipsAddedPopUp.transform.SetAsLastSibling ();
		successfulChipsAddedPopUp.showPopup();
        // Once chips are added, the connect button and its text give way to the Facebook invite
        // button.
        fbConnectBtn.SetActive (false);
        getChipsTxtGO.SetActive(false);
        fbInviteFriendsBtn.SetActive(true);
    }

	public void ClaimRefBonus()
	{
		GamePlayUtils.playButtonClickSound ();
		enterCodePopUp = PrefabInstantiator.Instance.getLoadedPrefab<EnterCodePopUpIF>(PopupLayer.Instance.layer2,true);
		enterCodePopUp.transform.SetAsLastSibling ();
		enterCodePopUp.showPopup();

		TrackingData data = TrackingData.Instance;
		// Scenes 3, 4, 6 and 8 count as Lobby and 5, 7 and 9 as GameScreen; other scenes set no
		// St1.
		if (BaseController.Instance.currentSceneIndex == 4 || BaseController.Instance.currentSceneIndex == 6 || BaseController.Instance.currentSceneIndex == 8 || BaseController.Instance.currentSceneIndex == 3)
			data.setSt1 ("Lobby");
		else if (BaseController.Instance.currentSceneIndex == 5 || BaseController.Instance.currentSceneIndex == 7 || BaseController.Instance.currentSceneIndex == 9)
			data.setSt1 ("GameScreen");
		
		if (Facebook.Unity.FB.IsLoggedIn)
			data.setSt3 ("1");
		else
			data.setSt3 ("0");
		
		data.setName ("EnterCodeStart");
		TrackingUtility.getInstance ().trackAction (data);
		
	}

	public void SetData(string subject, string popupImage, string body, string header, string resultcode,string shareImage)
	{
		path = shareImage;
		messageSubject = subject;
		imagePath = shareImage;
		popupImgPath = popupImage;


		// The referral text starts with a colon and a space. For a body like "Join us __URL__" the
		// marker is replaced by it. A body without the marker gets it appended at the end.
		string aff = ": https://referral.example/L?referrer=" + CommonLibrary.UserData.Instance.playerID;
		if (body.Contains ("__URL__")) {
			body = body.Replace ("__URL__", aff);
			messageBody = body;
		} else {
			messageBody = body + aff;
		}
		popupHeader = header;
		resultCode = resultcode;
		// The popup image loads after 0.3 seconds and the share image after 1 second. Both use the
		// names stored above, so SetData must run before either fires.
		Invoke ("DownloadPopupImg",0.3f);
		Invoke ("LaterDownload",1.0f);
	}

	void DownloadPopupImg(){

		playerData.makedownload ("https://assets.cardgames.example/images/Referral/nur/" + popupImgPath, popupImgPath,"SpecialImg",centerImage);
	}

	void LaterDownload(){

		playerData.makedownload ("https://assets.cardgames.example/images/Referral/nur/" + imagePath, imagePath,"ReferImg",whatsAppInviteImg);
	}

	public void InviteFriendsUsingWhatsapp()
	{
		this.data.Add (messageSubject);
		this.data.Add (imagePath);
		this.data.Add (messageBody);
		this.data.Add (popupHeader);
		this.data.Add (resultCode);
		// The native side gets one string with '@' between subject, image path, body, header and
		// result code, in that order.
		string arrayPath = messageSubject+"@"+imagePath+"@"+messageBody+"@"+popupHeader+"@"+resultCode;

		NativeCall.Instance.callToPlatform ("SHARE_THROUGH_OTHER_APP", arrayPath);

		// The bonus request goes out on every tap, whatever happens to the share.
		CommonMessage.InviteBounsRequest request = new CommonMessage.InviteBounsRequest();


		MessageHandler.Instance.sendMessage(request);

		TrackingData data = TrackingData.Instance;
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
		
		if (Facebook.Unity.FB.IsLoggedIn)
			data.setSt3 ("1");
		else
			data.setSt3 ("0");
		
		data.setName ("ClickedMainInvite");
		TrackingUtility.getInstance ().trackAction (data);
	}

	public void InviteFriendsUsingFB()
	{
		// Allows up to 50 recipients and uses messageSubject as the title; the outcome arrives in
		// appRequestCallback.
		FB.AppRequest(messageBody,null, null, null, 50, string.Empty, messageSubject, appRequestCallback);

		CommonMessage.InviteBounsRequest request = new CommonMessage.InviteBounsRequest();

		MessageHandler.Instance.sendMessage(request);

		TrackingData data = TrackingData.Instance;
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
		
		data.setName ("FBInvite");
		TrackingUtility.getInstance ().trackAction (data);
	}

	void appRequestCallback(IAppRequestResult result)
	{
		// A cancel shows a failure toast and an error-free result a success toast; an error that
		// is not a cancel shows nothing.
		if(result.Cancelled)
		{
			NativeCall.Instance.showToast("Invite Sending Failed");
		}
		else if(result.Error == null)
		{
			NativeCall.Instance.showToast("Invite Sent Successfully");
		}
	}

	protected override void popupClosed (CloseType closeType)
	{
		TrackingData data = TrackingData.Instance;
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
		
		if (Facebook.Unity.FB.IsLoggedIn)
			data.setSt3 ("1");
		else
			data.setSt3 ("0");
		
		data.setName ("ClosedInvite");
		// Close types map to values: 0 for the close button, 1 for an outside press, 2 for the
		// back key; any other type sets no value.
		if (closeType == CloseType.CloseButton)
			data.setValue ("0");
		else if (closeType == CloseType.OutsidePress)
			data.setValue ("1");
		else if (closeType == CloseType.BackKey)
			data.setValue ("2");
		TrackingUtility.getInstance ().trackAction (data);
		// Stops the share-image download if its one-second delay has not yet passed.
		CancelInvoke ("LaterDownload");
	}
}
