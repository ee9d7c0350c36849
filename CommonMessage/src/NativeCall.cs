/*
 * Shared entry point for platform-native features. Callers use NativeCall.Instance, which on first
 * access creates the Android, iOS or desktop subclass for the running platform and then returns
 * that same object. Every virtual method here has a default with no effect (a no-op, 0, an empty
 * string or false). A subclass therefore overrides only what its platform supports, and callers
 * need no platform checks of their own.
 */
using UnityEngine;
using UnityEngine.Networking;


public class NativeCall
{
	private static NativeCall instance;

	#region Constructor
	/// <summary>
	/// Protected, so that outside code gets an instance only through Instance or a subclass
	/// constructor.
	/// </summary>
	protected NativeCall() { }

	private readonly DesktopNativeCall desktopCall;
	private readonly AndroidNativeCall androidCall;
	private readonly IOSNativeCall iosCall;

	public static NativeCall Instance
	{
		get
		{
			// Created lazily on first access. Application.platform does not change while the app
			// runs, so the first choice stays valid.
			if(instance == null)
			{
				switch (Application.platform)
				{
				case RuntimePlatform.Android:
					instance = new AndroidNativeCall();
					break;
				case RuntimePlatform.IPhonePlayer:
					instance = new IOSNativeCall();
					break;
				default:
					instance = new DesktopNativeCall();
					break;
				}
			}

			return instance;
		}
	}
	#endregion


	public virtual void nanigans_init() {}
	public virtual void getDeviceDetails() {}
	public virtual void setConnectionType() {}
	public virtual void loginAsGuest(){}
	public virtual void openSettings() {}

	public virtual void showToast(string message) {}
	public virtual void trackAppLuch(string url) {}
	public virtual void trackEvent(string eventType) {}
	public virtual void askSingleAndroidPermission(string eventType) {}
	public virtual void askMultipleAndroidPermission() {}
	public virtual void trackMultiPermision() {}

	public virtual long getLaunchTime() {
		return 0;
	}
	public virtual void generateSessionID(){}

	public virtual void ShowDialogPopup(string title, string message, string yes, string no){}

	public virtual string getSessionID() {
		return string.Empty;
	}

	public virtual string getGCMID() {
		return string.Empty;
	}

	public virtual bool isNotifLaunch() {
		return false;
	}

	public virtual string notifRef() {
		return string.Empty;
	}

	public virtual string notiCode() {
		return string.Empty;
	}

	public virtual void removeGCMID() { }

	public virtual void callToPlatform(string TAG , object data) { }

	public virtual void initEngineCallBackSystem() { }

	public virtual bool checkPermission(string permission)
	{
		return false;
	}
	public virtual bool getAutomationVariable()
	{
		return false;
	}
	public virtual void ScheduleLocalNotification(string title , string Content, string ScheduleTimMilliSeconds, string NotiID , string NotifTrackingStr){}

	public virtual void CancelLocalNotifis(string ID){}

	public virtual void zaprHandling(bool isZaprEnabled){}

	public virtual void ZaprPermissions(){}

    public virtual void SetBundleVersionCode()
    {
        // Fixed version code of 200, kept by any subclass that does not override this method.
        GameData.Instance.bundleVersionCode = 200;
    }

    public virtual string GetAndroidArchitecture()
    {
        return string.Empty;
    }

}
