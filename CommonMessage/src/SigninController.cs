/*
 * Drives the sign-in screen. Start closes the socket, sends a load tracking event, enables both
 * login buttons and sets the Facebook reward label from a stored bonus. onSceneLoad resets login
 * state and, depending on the scene data, shows a multiple-login notice, handles a
 * limited-Facebook error or asks for device id permission. A Facebook click disables its button
 * and starts the login after a delay. A guest click needs a device id and may first generate a new
 * session id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CommonLibrary;
using CommonMessage;
using UnityEngine.Events;
using UnityEngine.UI;

public class SigninController : ParentController
{
	public static new  SigninController Instance
	{
		get { return (SigninController)ParentController.instance; }
	}

	public GameObject multiplelogin;
	[SerializeField]
	private GameObject guestLoginBtn;
	[SerializeField]
	private GameObject facebookLoginBtn;
    [SerializeField]
    private Text rewardFb;
	private const string BUT_TYPE_FB = "butTypeFb";
	private const string BUT_TYPE_GUEST = "butTypeGuest";

	void Start()
	{
		MessageHandler.Instance.closeSocket();
		trackingSignInLoaded();
		enableButton(BUT_TYPE_FB, true);
		enableButton(BUT_TYPE_GUEST, true);

		// A failed read of LOGIN_FBBONUS is swallowed and leaves 0, which skips the stored reward.
		int fbbonus = 0;
		try
		{
			fbbonus = LocalStorageUtility.getIntValue("LOGIN_FBBONUS");
		}
		catch (System.Exception)
		{

		}

		if (fbbonus > 0)
		{
			string val = string.Empty;
			// Values from 1,000,000 up use the normalized format, and smaller ones use the
			// localized format. For example, 2,500,000 takes the first branch and 50,000 takes the
			// second.
			if (fbbonus >= 1000000)
			{
				val = ConversionUtility.getNormalizedNumber(fbbonus, 2, 4);
			}
			else
			{
				val = ConversionUtility.getLocalizedNumber((double)fbbonus);
			}
			if (val != null && val.Length > 0)
			{
				rewardFb.text = val + " reward";
			}
		}
        else if(Application.identifier.Equals("com.evsanor.ultimaterummy.playstore") 
            || Application.identifier.Equals("com.evsanor.ultimaterummy.ios"))
        {
            rewardFb.text = "1,50,000 reward";
        }
	}

	void Update()
	{
		base.Update();
	}

	public override void onSceneLoad(Dictionary<string,object> loadData)
	{
		base.onSceneLoad (loadData);
		MessageHandler.Instance.loginFlow = false;
        LoginFlowUtil.Instance.clearData();
		ImageDownloader.Instance.hasDownloadedMyPic = false;

		if (sceneLoadData != null)
		{
			// The multiple-login key takes precedence. The error branch runs only when that key is
			// absent.
			if (sceneLoadData.ContainsKey (GamePlayConstants.ISMULTIPLELOGIN)) {
				multiplelogin.SetActive (true);
			}
			else if (sceneLoadData.ContainsKey (string.Empty + CommonMessage.MessageConstants.ERRORDET)) {
				ErrorDet ed = (ErrorDet)sceneLoadData [string.Empty + CommonMessage.MessageConstants.ERRORDET];
				// Any exception here is swallowed, so no Facebook handling happens. That covers a
				// failed parse of errorInfo, a missing NFBID or NFBNAME key, or an NFBID that is
				// not a boxed long.
				try
				{
					LimitFBDetails limitFBDetails = MessageHandler.getMessage<LimitFBDetails> (ed.errorInfo);
					handleNfbLogin (limitFBDetails , (long)sceneLoadData[GamePlayConstants.NFBID] , (string)sceneLoadData[GamePlayConstants.NFBNAME]);
				}
				catch (System.Exception)
				{
					
				}
			}
		}

        // Because of the && short-circuit, PrevSceneIndex is unboxed as a short only when the
        // device id is empty.
        if (string.IsNullOrEmpty(DeviceData.Instance.deviceID) && (short)loadData["PrevSceneIndex"] == 1)
        {
            showIMEIPermissionPopUp();
        }
        tracksigninLoad();
	}

    public void clickOnFaceBookButton()
    {
        GamePlayUtils.playButtonClickSound();
        enableButton(BUT_TYPE_FB, false);
        PopupLayer.Instance.enableBusyCursor = true;
        trackingSignInClicked();
        trackingSignInClicked_2("Facebook");
        // Called by string name after 0.5 s. The guest button stays enabled during that time.
        Invoke("fbLogin",0.5f);
    }

    public void clickOnGuestButton()
    {
        GamePlayUtils.playButtonClickSound();
        if (string.IsNullOrEmpty(DeviceData.Instance.deviceID))
        {
            showNoGuestPopUp();
            return;
        }
        // The flag is consumed here, so a new session id is generated only on the first guest
        // click after the flag is set.
        if (GameData.Instance.isChangeSessionID)
        {
            GameData.Instance.isChangeSessionID = false;
            LoginFlowUtil.Instance.generateNewSessionID();
        }
        enableButton(BUT_TYPE_GUEST, false);
        PopupLayer.Instance.enableBusyCursor = true;
        LoginHandler.Instance.guestLogin();
        trackingSignInClicked_2("Guest");
    }

	/// <summary>
	/// Does nothing for an unknown id, a missing object or an object without a Button.
	/// </summary>
	private void enableButton(string butId, bool isEnabled)
	{
		Button _button;
		switch (butId)
		{
			case BUT_TYPE_FB:
				if (facebookLoginBtn != null)
				{
					_button = facebookLoginBtn.GetComponent<Button>();
					if (_button != null)
					{
						_button.interactable = isEnabled;
					}
				}
				break;
			case BUT_TYPE_GUEST:
				if (guestLoginBtn != null)
				{
					_button = guestLoginBtn.GetComponent<Button>();
					if (_button != null)
					{
						_button.interactable = isEnabled;
					}
				}
				break;
		}
	}

	private void trackingSignInLoaded()
	{
		TrackingData trackingData = TrackingData.Instance;

        string androidArchitecture = NativeCall.Instance.GetAndroidArchitecture();
        // IntPtr.Size is the process pointer size, so a 64-bit process gets "_64" appended to the
        // native architecture string.
        string bitValue = IntPtr.Size == 8 ? "_64" : "_32";
        string arch = androidArchitecture + string.Empty + bitValue;
        Debug.Log("androidArchitecture : " + arch);
		trackingData.setSt2(arch);
		trackingData.setSt3(string.Empty+DeviceData.Instance.deviceID);
		trackingData.setName("SignInLoaded");
		float timeTaken = Time.time;
		// Time.time is in seconds since startup. For example, 3.2154 s is sent as 3215.
		int timeVal = Mathf.RoundToInt(timeTaken * 1000f);
		trackingData.setValue(string.Empty + timeVal);
		TrackingUtility.getInstance().trackAction(trackingData);
	}

	private void trackingSignInClicked()
	{
		TrackingData trackingData = TrackingData.Instance;
		trackingData.setSt1(string.Empty);
		trackingData.setSt3("SignInScreen");
		trackingData.setName("ClickedFconnect");
		trackingData.setValue(string.Empty);
		TrackingUtility.getInstance().trackAction(trackingData);
	}

	private void trackingSignInClicked_2(string btnName)
	{
		TrackingData trackingData = TrackingData.Instance;
		trackingData.setSt1(btnName);
		trackingData.setSt3(string.Empty+DeviceData.Instance.deviceID);
		trackingData.setName("SignInClicked");
		TrackingUtility.getInstance().trackAction(trackingData);
	}

	/// <summary>
	/// Left empty, so a relaunch with any pause time takes no action on this screen.
	/// </summary>
	public override void relaunchApp(long pauseTime)
	{
		
	}

	private void tracksigninLoad()
	{
		TrackingData trackingData = TrackingData.Instance;
		trackingData.setSt1(string.Empty+DeviceData.Instance.deviceID);
		trackingData.setSt2(string.Empty);
		trackingData.setSt3(string.Empty+0);
		trackingData.setName("AppOpened");
		TrackingUtility.getInstance().trackAction(trackingData);
	}

    private void fbLogin()
    {
        LoginHandler.Instance.fbLogin();
    }

    private void showNoGuestPopUp()
    {
        InformationPopup popup = PrefabInstantiator.Instance.getLoadedPrefab<InformationPopup>(PopupLayer.Instance.layer3, false);
        popup.setHeaderText = "Login with Facebook";
        string content = "We're unable to fetch your Android Id from this device for guest login. Please sign-in through Facebook to proceed.";
        string okBtn = "Okay";
        // With no close callback, closing the popup triggers nothing further.
        popup.popupCloseCallback = null;
        popup.initNormalPopup(content, null, okBtn);
        popup.showPopup(0f);
    }

    private void showIMEIPermissionPopUp()
    {
        showLog("==============> showIMEIPermissionPopUp");
        // Skipped entirely once READ_PHONE_STATE_NEVER_ASK is stored as true.
        if (!LocalStorageUtility.getBooleanValue("READ_PHONE_STATE_NEVER_ASK"))
        {
            InformationPopup permissionPopup = PrefabInstantiator.Instance.getLoadedPrefab<InformationPopup>(PopupLayer.Instance.layer3, false);
            permissionPopup.setHeaderText = "Device info permission needed! ";
            string content = "We need your device details to save guest account information.Denying this permission might reset your guest chips.\nPlease accept the next permission to store device details.";
            string okBtn = "Okay";
            permissionPopup.popupCloseCallback = ()=> 
            {
                permissionPopup.hidePopup();
                // The callback clears itself before requesting the permission, so a second close
                // does not ask again.
                permissionPopup.popupCloseCallback = null;
                NativeCall.Instance.askSingleAndroidPermission("deviceid");
            };
            permissionPopup.initNormalPopup(content, null, okBtn);
            permissionPopup.showPopup(0f);
        }   
    }
}
