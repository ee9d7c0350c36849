/*
 * Popup that shows a server-configured message, either the custom message or its login-failure
 * variant, with an optional downloaded image and one action button. setData must be called before
 * any click. It stores the caller's callback interface, reads the details held by GamePlayUtils,
 * starts the image download, picks which of the four buttons to show from the action string, and
 * reveals the default text after two seconds. Each click plays a sound and notifies the callback,
 * then acts on its own: OK hides the popup, support opens a mailto link, the store button may open
 * a store page, and continue opens the configured link.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomMessagePopupScript : BasePopup
{
	/// <summary>
	/// Implemented by whoever opens the popup. Each method is called on the matching button click,
	/// before the popup carries out that button's own action.
	/// </summary>
	public interface CustomMsgPopupCallBackInterface
	{
		void onOkButClick();
		void onSupportButClick();
		void onPlaystoreButClick();
		void onLinkButClick();
	}

	// Base urls for custom message images
	public static string IMAGE_BASE_URL = "https://assets.example/custom_msg_config/img/";
	public static string IMAGE_BASE_URL_STAGING = "https://assets.example/custom_msg_config_staging/img/";
	public static string TYPE_CUSTOM_MESSAGE = "CustomMessagePopup";
	public static string TYPE_LOGIN_FAILURE = "LoginFailurePopup";
	private CustomMsgPopupCallBackInterface customMsgPopupCallBackInterface;
	private CustomMessageDetails customMessageDetails;
	[SerializeField]
	private Button okBtn;
	[SerializeField]
	private Button supprtBtn;
	[SerializeField]
	private Button playstoreBtn;
	[SerializeField]
	private Button continueBtn;
	[SerializeField]
	private Image downloadImg;
	[SerializeField]
	private Text txtDefault;

	private const string BUT_TYPE_NA = "NA";
	private const string BUT_TYPE_SUPPORT = "SUPPORT";
	private const string BUT_TYPE_PLAYSTORE = "PLAYSTORE";
	private const string BUT_TYPE_GENERICLINK = "GENERICLINK";

	private string gameLocationForSendingMail;
	private string linkUrl;
	/// <summary>
	/// Any value other than TYPE_CUSTOM_MESSAGE makes the popup read the lf_ fields.
	/// </summary>
	private string popupType = TYPE_CUSTOM_MESSAGE;

	protected int MY_WIDTH = 724;
	protected int MY_HEIGHT = 413;

	public readonly string MAILTO_ADRESS = "support@help-one.example";
	public readonly string UR_MAILTO_ADRESS = "support@help-two.example";

	public void setData(CustomMsgPopupCallBackInterface customMsgPopupCbInterfaceRef, string popupTypeVal)
	{
		customMsgPopupCallBackInterface = customMsgPopupCbInterfaceRef;
		popupType = popupTypeVal;
		customMessageDetails = GamePlayUtils.Instance.CustomMessageDetails;
		if(customMessageDetails != null)
		{
			if(popupType.Equals(TYPE_CUSTOM_MESSAGE))
			{
				// Only the custom message checks the image flag. The login-failure branch always
				// passes its lf image name, and addImageContent skips names that are null, empty
				// or "na".
				if(customMessageDetails.Is_img_msg != null && !customMessageDetails.Is_img_msg.Equals(string.Empty) 
					&& customMessageDetails.Is_img_msg.Equals("true",System.StringComparison.OrdinalIgnoreCase))
				{
					addImageContent(customMessageDetails.Msg_img_url);
				}
			}else{
				addImageContent(customMessageDetails.Lf_msg_img_url);
			}

			string buttonLabel = string.Empty;
			string buttonActionType = string.Empty;
			if(popupType.Equals(TYPE_CUSTOM_MESSAGE))
			{
				buttonLabel = customMessageDetails.Button_label;
				buttonActionType = customMessageDetails.Button_action;
			}else{
				buttonLabel = customMessageDetails.Lf_button_label;
				buttonActionType = customMessageDetails.Lf_button_action;
			}
			attachButton(buttonLabel, buttonActionType);
		}
		// Both are hidden at the start of every setData. The image reappears when its download
		// callback fires and the default text after two seconds, independently of each other.
		downloadImg.gameObject.SetActive(false);
		txtDefault.gameObject.SetActive(false);
		this.Invoke("ShowDefaultText",2f);
	}

	private void ShowDefaultText()
	{
		txtDefault.gameObject.SetActive(true);
	}

	private void disableAllButtons()
	{
		okBtn.gameObject.SetActive(false);
		supprtBtn.gameObject.SetActive(false);
		playstoreBtn.gameObject.SetActive(false);
		continueBtn.gameObject.SetActive(false);
	}

	/// <summary>
	/// The name is appended to the production or staging base URL according to
	/// GameData.Instance.isProductionServer, and the sprite is assigned and shown only when the
	/// downloader calls back.
	/// </summary>
	private void addImageContent(string avatarImg)
	{
		if (avatarImg != null && avatarImg.Length > 0 && !avatarImg.Equals("na"))
		{
			if (GameData.Instance.isProductionServer)
			{
				ImageDownloader.Instance.loadImage(IMAGE_BASE_URL + avatarImg, delegate(Sprite sprite, string picURL){
					downloadImg.sprite = sprite;
					downloadImg.gameObject.SetActive(true);
					}, string.Empty);
			}else
			{
				ImageDownloader.Instance.loadImage(IMAGE_BASE_URL_STAGING + avatarImg, delegate(Sprite sprite, string picURL){
					downloadImg.sprite = sprite;
					downloadImg.gameObject.SetActive(true);
				}, string.Empty);
			}
		}
	}

	private void attachButton(string buttonLabel, string buttonType)
	{
		// Every button is hidden first, so exactly one is shown for a non-null type and none for
		// null, and any unrecognised type gets the OK button.
		disableAllButtons();
		if(buttonType == null)
			return;
		switch(buttonType)
		{
			case BUT_TYPE_NA:
				attachOkButton(buttonLabel);	
				break;
			case BUT_TYPE_SUPPORT:
				attachSupportButton(buttonLabel);
				break;
			case BUT_TYPE_PLAYSTORE:
				attachPlaystoreButton(buttonLabel);
				break;
			case BUT_TYPE_GENERICLINK:
				// The link comes from Redirect_url or Lf_redirect_url depending on the popup type,
				// and is kept for onContinueBtnClick.
				string link = string.Empty;
				if(customMessageDetails != null)
				{
					if(popupType.Equals(TYPE_CUSTOM_MESSAGE))
					{
						link = customMessageDetails.Redirect_url;
					}else{
						link = customMessageDetails.Lf_redirect_url;
					}
				}
				attachLinkButton(buttonLabel,link);
				break;
			default:
				attachOkButton(buttonLabel);
				break;
		}
	}

	private void attachOkButton(string buttonLabel)
	{
		okBtn.gameObject.SetActive(true);
	}

	public void onOkBtnClick()
	{
		AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK);
		customMsgPopupCallBackInterface.onOkButClick();
		// Deactivates the object directly, without hidePopup's close animation. Because the object
		// is already inactive when OnDisable reaches removePopup, the BasePopup close callback is
		// not invoked on this path.
		base.transform.gameObject.SetActive(false);
	}

	private void attachSupportButton(string buttonLabel)
	{
		supprtBtn.gameObject.SetActive(true);
	}

	public void onSupportBtnClick()
	{
		AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK);
		customMsgPopupCallBackInterface.onSupportButClick();
		// The mailto link opens half a second after the callback has run.
		this.Invoke("sendEmailClick", 0.5f);
	}

	private void sendEmailClick()
	{
		sendEmail();
	}

	private void sendEmail()
	{
		// Scene indexes pair up per game as 4/5, 6/7 and 8/9, and any other index uses the UCC
		// label. The chosen label goes into the mail subject.
		if(BaseController.Instance.currentSceneIndex == 5 || BaseController.Instance.currentSceneIndex == 4)
		{
			gameLocationForSendingMail = "TeenPatti";
		}else if(BaseController.Instance.currentSceneIndex == 7 || BaseController.Instance.currentSceneIndex == 6)
		{
			gameLocationForSendingMail = "Rummy";
		}else if(BaseController.Instance.currentSceneIndex == 9 || BaseController.Instance.currentSceneIndex == 8)
		{
			gameLocationForSendingMail = "Poker";
		}else{
			gameLocationForSendingMail = "UCC";
		}

        string pysrModFlag = string.Empty;
        CommonMessage.UserIDResponse userIdResponse = GameData.Instance.getSocketMessage<CommonMessage.UserIDResponse>();
		if(userIdResponse != null && userIdResponse.isPaidUser){
			pysrModFlag = "PYSR";
		}

        // A VIP deal replaces the paid-user tag, so at most one tag is appended, directly after
        // the player ID.
        CommonMessage.ABFeatures abFeaturesResponse = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
		if(abFeaturesResponse != null && abFeaturesResponse.vipdeal){
			pysrModFlag = "VIP";
		}
		string legalName = "Ultimate Card Club";
		if(Application.identifier.Equals("com.evsanor.ultimaterummy.playstore")){
			legalName = "Ultimate Rummy";
		}
		// The subject carries the session ID and player ID separated by a slash, escaped for a
		// mailto URL. The recipient address depends on the app identifier.
		string mailSubject = MyEscapeURL(legalName + " Support (" + gameLocationForSendingMail + ") - ID: " + GameData.Instance.sessionId + "/" + CommonLibrary.UserData.Instance.playerID + pysrModFlag);
		if(Application.identifier.Equals("com.evsanor.ultimaterummy.playstore")){
			Application.OpenURL("mailto:" + UR_MAILTO_ADRESS + "?subject=" + mailSubject);
		}else{
			Application.OpenURL("mailto:" + MAILTO_ADRESS + "?subject=" + mailSubject);
		}
	}
	private string MyEscapeURL (string url)
	{ 
		return WWW.EscapeURL(url).Replace("+","%20"); 
	}

	private void attachPlaystoreButton(string buttonLabel)
	{
		playstoreBtn.gameObject.SetActive(true);
	}

	public void onPlaystoreBtnClick()
	{
		AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK);
		customMsgPopupCallBackInterface.onPlaystoreButClick();
		Invoke("openUrls", 1f);
	}

	private void openUrls()
	{	
		rateUs();
	}

	private void rateUs()
	{
		string appPackageName = Application.identifier;
		// Only the app with this identifier opens a store page; for any other app the button does
		// nothing beyond the callback. The market link is tried first, and the web link is used
		// only if that call throws.
		if(Application.identifier.Equals("com.evsanor.ultimaterummy.playstore"))
		{
			try
			{
				openUrl("market://details?id=" + appPackageName);
			}catch(System.Exception)
			{
				openUrl("https://play.google.com/store/apps/details?id=" + appPackageName);
			}
		}
	}
	void openUrl(string url)
	{
		Application.OpenURL(url);
	}

	private void attachLinkButton(string buttonLabel,string url)
	{
		continueBtn.gameObject.SetActive(true);
		linkUrl = url;
	}

	/// <summary>
	/// Opens whatever URL attachLinkButton stored, which is null if no link button has been
	/// attached on this instance.
	/// </summary>
	public void onContinueBtnClick()
	{
		AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK);
		customMsgPopupCallBackInterface.onLinkButClick();
		Application.OpenURL(linkUrl);
	}
}
