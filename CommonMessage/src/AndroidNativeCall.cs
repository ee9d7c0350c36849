/*
 * Bridges the shared NativeCall API to Android Java classes through Unity's JNI wrappers. Most
 * overrides build an AndroidJavaClass for a Java utility class and make one static call, guarded
 * by a platform check so that other runtimes return 0, empty or false like the base class. A few
 * methods make the call without that guard. Events from the Java side come back through
 * EngineCallback, which initEngineCallBackSystem registers on the cached engine callback object;
 * its platformToUnity dispatches on a tag string and writes into DeviceData, GameData, local
 * storage or tracking. The static isMultiPermissionAsked flag links that callback to
 * trackMultiPermision, so a permission-request event is sent only after the Java side reports the
 * request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommonLibrary;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class AndroidNativeCall : NativeCall
{

	/// <summary>
	/// Set true by the MULTIPLEPERMISSONSASKED callback and cleared by trackMultiPermision. It is
	/// static so that the nested callback class, which holds no reference to the outer object, can
	/// reach it; every instance shares it.
	/// </summary>
	private static bool isMultiPermissionAsked = false;
    /// <summary>
    /// Cache for the Java engine callback singleton. It is filled by the first
    /// getEngineCallBackSystem call on Android and stays null on other platforms.
    /// </summary>
    private AndroidJavaObject engineCallBackInstance;

    /// <summary>
    /// Proxy that implements the Java guest login callback interface. Unity routes the Java call to
    /// the C# method with the same name, so guestLoginComplete must keep that exact name and
    /// parameter list.
    /// </summary>
    private class GuestLoginCallback : AndroidJavaProxy{
		public GuestLoginCallback() : base ("com.evsanor.nativefeatures.utils.GuestLogin$GuestLoginCallback") { }

		public void guestLoginComplete(String email, String locale){
			LoginHandler.Instance.guestLoginCallback (email,locale);
		}
	}

    /// <summary>
    /// Proxy for the Java engine callback interface, registered by initEngineCallBackSystem. Every
    /// event from the Java side arrives through platformToUnity as a tag plus a loosely typed
    /// payload.
    /// </summary>
    private class EngineCallback : AndroidJavaProxy
	{
        public EngineCallback() : base("com.evsanor.nativefeatures.utils.EngineCallBackSystem$EngineCallback")
		{
		}

		public void platformToUnity(string TAG, object data)
		{
			// Tags are compared with case-sensitive Equals. A tag that matches no branch falls
			// through and is ignored.
			if (TAG.Equals("YYY"))
			{
			}
			else if (TAG.Equals("MULTIPLEPERMISSONSASKED"))
			{
                // Refreshes the device details after the permission dialog, then sets the flag so
                // that a later trackMultiPermision call reports the request once.
                InfoFromDevice.setDeviceDetails();
                NativeCall.Instance.getDeviceDetails();
                isMultiPermissionAsked = true;
			}
			else if (TAG.Equals("STOREAGEYES"))
			{
				// Storage answers are tracked with the value "6"; the device-ID answers below use
				// an empty value.
				trackStorageData ("User_has_agreed_and_given_a_Permission", "Storage", "PermissionGranted", "6");
			}
			else if (TAG.Equals("STOREAGENO"))
			{
				trackStorageData ("User_has_disagreed_and_rejected_a_permission", "Storage", "PermissionRejected", "6");
			}
			else if (TAG.Equals("DEVICEIDYES"))
			{

				// The payload is "id" or "id,type". For "abc123,IMEI", deviceID becomes "abc123"
				// and deviceIDType becomes "IMEI". With no comma, only the ID is set and the type
				// keeps its previous value.
				string val = data.ToString ();
				string[] res = val.Split (',');
				DeviceData.Instance.deviceID = res [0];
				if (res.Length > 1)
				{
					DeviceData.Instance.deviceIDType = res [1];
				}
				trackStorageData ("User _has_agreed_and_given_a_Permission", "DeviceInfo", "PermissionGranted",string.Empty);
			}
			else if (TAG.Equals("DEVICEIDNO"))
			{
				// The null check comes before ToString. The never-ask-again answer is stored
				// locally under the READ_PHONE_STATE_NEVER_ASK key.
				if (data != null && data.ToString () == "NEVERASKAGAIN") {
						LocalStorageUtility.storeLocally("READ_PHONE_STATE_NEVER_ASK",true);
				}
				trackStorageData ("User_has_agreed_and_given_a_Permission", "DeviceInfo", "PermissionRejected",string.Empty);
			}
			else if (TAG.Equals("LAUNCH_URL"))
			{
				// Direct cast: the payload must arrive as a string or an InvalidCastException is
				// thrown; a null payload passes through as null.
				GameData.Instance.setUrlQueries ((string)data);
			}
			else if (TAG.Equals("IS_TESTING_DEVICE"))
			{
				// Unboxing cast: the payload must be a boxed bool, and null or any other type
				// throws.
				GameData.Instance.isTestingDevice = (bool)data;
			}
			else if (TAG.Equals("IMEI_PERMISSION"))
			{
			}

			else if (TAG.Equals("ZaprCustomPopup")) {
				LobbyParentController.Instance.showZaprCustomPopup ();
			}
			else if(TAG.Equals("pushTracking")){
				string jsonData = (string)data;

				// Parse sits outside the try blocks, so malformed JSON throws out of the callback
				// before any field is set.
				Newtonsoft.Json.Linq.JObject jsonObject = Newtonsoft.Json.Linq.JObject.Parse (jsonData);
				TrackingData analyticsObject = TrackingData.Instance;
				try{
					// Each field has its own try, so one failure does not stop the rest. A missing
					// key yields a null token, and concatenating it with string.Empty gives "".
					// For example, {"st1":"promo"} sets St1 to "promo" and St2 to "".
					analyticsObject.setSt1(string.Empty + (jsonObject ["st1"]));
				}
				catch (System.Exception e) {
				}
				try{
					analyticsObject.setSt2(string.Empty + (jsonObject ["st2"]));
				}
				catch (System.Exception e) {
				}
				try{
					analyticsObject.setSt3(string.Empty + (jsonObject ["st3"]));
				}
				catch(System.Exception e){
				}
				try{
					analyticsObject.setName(string.Empty + (jsonObject ["name"]));
				}
				catch(System.Exception e){
				}
				try{
					analyticsObject.setValue(string.Empty + (jsonObject ["value"]));
				}
				catch(System.Exception e){
				}

				// Sends the shared TrackingData object once all five fields have been assigned.
				TrackingUtility.getInstance().trackAction(analyticsObject);
			}

		}
			
		/// <summary>
		/// Fills the shared TrackingData with a permission event and sends it. St1 is always
		/// "Permissions" and St2 is always "Native"; the category, name and value come from the
		/// arguments.
		/// </summary>
		void trackStorageData(string st1, string str3, string strName, string strVal="")
		{

			TrackingData analyticsObject = TrackingData.Instance;
			analyticsObject.setSt1("Permissions");
			analyticsObject.setSt2("Native");
			analyticsObject.setSt3(str3);
			analyticsObject.setName(strName);
			analyticsObject.setValue(strVal);

			TrackingUtility.getInstance().trackAction(analyticsObject);
		
		}
	}

	public AndroidNativeCall()
	{
	}

	/// <summary>
	/// Initializes the Java NanigansTracking singleton with the current activity, a fixed numeric
	/// ID, true and the device ID. Because the ID is read from DeviceData, getDeviceDetails or the
	/// DEVICEIDYES callback should have run first; the "" + prefix turns a null ID into an empty
	/// string.
	/// </summary>
	public override void nanigans_init()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass nanigansClass = new AndroidJavaClass("com.evsanor.nativefeatures.tracking.NanigansTracking");
            AndroidJavaObject nanigansTracking = nanigansClass.CallStatic<AndroidJavaObject>("getInstance", new object[0]);
            DeviceData instance = DeviceData.Instance;
            nanigansTracking.Call("initialize", new object[]{
                currentActivity,
                Convert.ToInt32("609431"),
                true,
                "" + instance.deviceID
            });
        }
	}
	/// <summary>
	/// Loads all device fields with one Java map fetch. Key names are read from the Java constants
	/// class so both sides agree, and getDictionary copies each key's string value into a C#
	/// dictionary.
	/// </summary>
	public override void getDeviceDetails()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass deviceInfoConstants = new AndroidJavaClass("com.evsanor.nativefeatures.deviceInfo.DeviceInfoConstants");
            AndroidJavaClass deviceDetailsClass = new AndroidJavaClass("com.evsanor.nativefeatures.deviceInfo.GetDeviceDetails");
            string deviceIdKey = deviceInfoConstants.GetStatic<string>("DEVICE_ID");
            string deviceIdTypeKey = deviceInfoConstants.GetStatic<string>("DEVICE_ID_TYPE");
            string deviceId1Key = deviceInfoConstants.GetStatic<string>("DEVICE_ID1");
            string deviceIdType1Key = deviceInfoConstants.GetStatic<string>("DEVICE_ID_TYPE1");
            string networkOperatorKey = deviceInfoConstants.GetStatic<string>("NETWORK_OPERATOR");
            string latitudeKey = deviceInfoConstants.GetStatic<string>("LATITUDE");
            string longitudeKey = deviceInfoConstants.GetStatic<string>("LONGITUDE");
            string cityKey = deviceInfoConstants.GetStatic<string>("CITY");
            string androidIdKey = deviceInfoConstants.GetStatic<string>("ANDROIDID");
            string modelKey = deviceInfoConstants.GetStatic<string>("MODEL");
            string versionKey = deviceInfoConstants.GetStatic<string>("VERSION");
            string manufacturerKey = deviceInfoConstants.GetStatic<string>("MANUFACTURER");
            AndroidJavaObject deviceDataMap = deviceDetailsClass.CallStatic<AndroidJavaObject>("getDeviceData", new object[0]);
            // Every key read below must be in this list. getDictionary adds each listed key, so
            // the indexers cannot miss, and two constants with equal values would make
            // Dictionary.Add throw.
            List<string> keys = new List<string>(new string[]
            {
            deviceIdKey,
            deviceId1Key,
            deviceIdTypeKey,
            deviceIdType1Key,
            networkOperatorKey,
            latitudeKey,
            longitudeKey,
            cityKey,
            androidIdKey,
            modelKey,
            versionKey,
            manufacturerKey
            });
            IDictionary<string, string> dictionary = this.getDictionary(deviceDataMap, keys);
            DeviceData instance = DeviceData.Instance;
            instance.deviceID = dictionary[deviceIdKey];
            instance.deviceIDType = dictionary[deviceIdTypeKey];
            instance.deviceID1 = dictionary[deviceId1Key];
            instance.deviceIDType1 = dictionary[deviceIdType1Key];
            instance.networkOperator = dictionary[networkOperatorKey];
            instance.latitude = dictionary[latitudeKey];
            instance.longitude = dictionary[longitudeKey];
            instance.cityName = dictionary[cityKey];
            instance.androidID = dictionary[androidIdKey];
            instance.model = dictionary[modelKey];
            instance.manufacturer = dictionary[manufacturerKey];
            instance.osVersion = dictionary[versionKey];
        }
	}
	public override void setConnectionType()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.evsanor.nativefeatures.deviceInfo.GetDeviceDetails");
            // Stores the string returned by Java getConnectionType in DeviceData unchanged.
            DeviceData.Instance.connectionType = androidJavaClass.CallStatic<string>("getConnectionType", new object[0]);
        }
	}


    /// <summary>
    /// Reads the versionCode field of PackageManager.getPackageInfo(packageName, 0) for the current
    /// activity, and returns 0 when not on Android.
    /// </summary>
    private int GetVersionCode()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass unity3dPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activityObject = unity3dPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject packageInfo = activityObject.Call<AndroidJavaObject>("getPackageManager");
            string packageName = activityObject.Call<string>("getPackageName");
            AndroidJavaObject javaObject = packageInfo.Call<AndroidJavaObject>("getPackageInfo", packageName, 0);
            return javaObject.Get<int>("versionCode");
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Starts the native guest login. The result arrives later through GuestLoginCallback, not as a
    /// return value.
    /// </summary>
    public override void loginAsGuest()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass jc = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.GuestLogin");
			AndroidJavaObject GuestLoginObj = jc.CallStatic<AndroidJavaObject> ("getInstance");
			GuestLoginObj.Call("loginAsGuest",new GuestLoginCallback());
		}

	}

	/// <summary>
	/// Logs the platform comparison, then the resolved Java class handle, then calls
	/// NativeUtility.openSettings. Off Android, only the first log line is written.
	/// </summary>
	public override void openSettings()
	{
		showLog ("~~~~~~~~~~~~~ openSettings : Application.platform = " + Application.platform + 
			" : RuntimePlatform.Android = " + RuntimePlatform.Android);
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");

			showLog ("~~~~~~~~~~~~~ openSettings : nativeUtility = " + nativeUtility);
			nativeUtility.CallStatic ("openSettings");
		}
	}

	public override void showToast(string message)
	{

		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");

			nativeUtility.CallStatic ("showToast", message);
		}
	}

	/// <summary>
	/// No platform check: the ID goes straight to the Java LocalNotification class.
	/// </summary>
	public override void CancelLocalNotifis(string NotiID)
	{
		AndroidJavaClass alarmObject = new AndroidJavaClass ("com.evsanor.Notifications.LocalNotification");
		alarmObject.CallStatic ("CancelLocalNotifis", NotiID);
	}

	/// <summary>
	/// All five arguments reach Java as strings, including the schedule time in milliseconds. There
	/// is no platform check.
	/// </summary>
	public override void ScheduleLocalNotification(string Title , string Content, string ScheduleTimMilliSeconds, string NotiID, string NotifTrackingStr)
	{
		AndroidJavaClass alarmObject = new AndroidJavaClass ("com.evsanor.Notifications.LocalNotification");
		alarmObject.CallStatic ("ScheduleLocalNotification", Title, Content, ScheduleTimMilliSeconds, NotiID, NotifTrackingStr);
	}


	public override void trackAppLuch(string url)
	{

		if (Application.platform == RuntimePlatform.Android)
		{
		} 
	}

	public override void trackEvent(string eventType)
	{

		if (Application.platform == RuntimePlatform.Android)
		{
		}


	}

	/// <summary>
	/// Reads string values from a Java map through raw JNI. The get(String) method ID is looked up
	/// once on the map's class, then called for each key with a one-element argument array that is
	/// reused.
	/// </summary>
	private IDictionary<string, string> getDictionary(AndroidJavaObject hashMap,List<string> keys) 
	{
		IDictionary<string,string> dictionary = new Dictionary<string,string>();
		string[] data = new string[1];

		IntPtr methodID = AndroidJNIHelper.GetMethodID(hashMap.GetRawClass(), "get",
			"(Ljava/lang/String;)Ljava/lang/String;");
		foreach(var key in keys){
			data[0] = key;
			string val = AndroidJNI.CallStringMethod (hashMap.GetRawObject (), methodID, AndroidJNIHelper.CreateJNIArgArray(data));

			// Add throws ArgumentException if keys contains the same key twice.
			dictionary.Add (key, val);
		}
		return dictionary;
	}

	public override void askMultipleAndroidPermission()
	{
		// No platform check and nothing is returned; the Java side is only asked to request the
		// permissions.
		AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");
		nativeUtility.CallStatic ("requestMultiplePermissions");
	}

	public override void askSingleAndroidPermission(string eventType)
	{
		AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");
		nativeUtility.CallStatic ("requestSinglePermission", eventType);
	}

	/// <summary>
	/// Returns the Java isPermissionAllowed answer for the given permission string. There is no
	/// platform check.
	/// </summary>
	public override bool checkPermission(string permission)
	{
		AndroidJavaClass nativeUtility = new AndroidJavaClass("com.evsanor.nativefeatures.utils.NativeUtility");
		bool isAllow = nativeUtility.CallStatic<bool> ("isPermissionAllowed", permission);

		return isAllow;
	}

	/// <summary>
	/// Like the getters below, returns the Java value on Android and the base-class default (0,
	/// empty or false) on any other platform.
	/// </summary>
	public override long getLaunchTime()
	{
		if (Application.platform==RuntimePlatform.Android)
		{
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");
			long launchTime = nativeUtility.CallStatic<long> ("getLaunchTime");
			return launchTime;
		}
		else
		{
			return 0;
		}
	}

	public override string getSessionID()
	{
		if (Application.platform==RuntimePlatform.Android)
		{
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");
			string sessionID = nativeUtility.CallStatic<string> ("getSessionID");
			return sessionID;
		}
		else
		{
			return string.Empty;
		}

	}

	public override void generateSessionID()
	{
		if (Application.platform==RuntimePlatform.Android)
		{
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");
			nativeUtility.CallStatic ("generateSessionID");
		}
	}

	public override string getGCMID()
	{
		if (Application.platform==RuntimePlatform.Android)
		{
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");
			string GCMID = nativeUtility.CallStatic<string> ("getGCMID");
			return GCMID;
		}
		else
		{
			return string.Empty;
		}

	}

	public override bool isNotifLaunch()
	{
		if (Application.platform==RuntimePlatform.Android)
		{
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");
			bool isNotif = nativeUtility.CallStatic<bool> ("isNotifLaunch");
			return isNotif;
		}
		else
		{
			return false;
		}
	}

	public override string notifRef()
	{
		if (Application.platform==RuntimePlatform.Android)
		{
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");
			string notifRef = nativeUtility.CallStatic<string> ("notifRef");
			return notifRef;
		}
		else
		{
			return string.Empty;
		}

	}

	public override string notiCode()
	{
		if (Application.platform==RuntimePlatform.Android)
		{
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");
			string notiCode = nativeUtility.CallStatic<string> ("notiCode");

			return notiCode;
		}
		else
		{
			return string.Empty;
		}
	}

	public override void removeGCMID()
	{
		if (Application.platform==RuntimePlatform.Android)
		{
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");
			nativeUtility.CallStatic ("removeGCMID");
		}
	}

	public override bool getAutomationVariable()
	{
		if (Application.platform==RuntimePlatform.Android)
		{
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");
			return nativeUtility.CallStatic<bool> ("getAutomationVariable");
		}
		else
		{
			return false;
		}
	}

    /// <summary>
    /// Fetches the Java engine callback singleton once and caches it. Off Android nothing is cached
    /// and null is returned, so every caller must check for null.
    /// </summary>
    private AndroidJavaObject getEngineCallBackSystem()
    {        
		if (engineCallBackInstance == null) 
		{
			if (Application.platform == RuntimePlatform.Android) {
				AndroidJavaClass engineCallBackSystem = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.EngineCallBackSystem");
				engineCallBackInstance = engineCallBackSystem.CallStatic<AndroidJavaObject> ("getInstance");
				return engineCallBackInstance;
			}
		} 
		else {
			return engineCallBackInstance;
		}
		return null;
    }

	
	/// <summary>
	/// Registers a new EngineCallback with the Java side. platformToUnity receives nothing until
	/// this has run on Android.
	/// </summary>
	public override void initEngineCallBackSystem()
    {
        AndroidJavaObject engineCallBackSystem = getEngineCallBackSystem();
        if (engineCallBackSystem != null)
        {
            engineCallBackSystem.Call("setEngineCallback", new EngineCallback());
        }
    }

	/// <summary>
	/// Sends a tag and payload to Java. Off Android this does nothing, because the callback system
	/// is null there.
	/// </summary>
	public override void callToPlatform(string TAG, object data)
    {
        AndroidJavaObject engineCallBackSystem = getEngineCallBackSystem();
        if (engineCallBackSystem != null)
        {
            engineCallBackSystem.Call("callToPlatform", TAG, data);
        }
		
    }
	

	/// <summary>
	/// Prefixes the message with a 12-hour time and the runtime class name, for example
	/// "3:07:09:042 PM : AndroidNativeCall : msg".
	/// </summary>
	private void showLog(string msg)
	{
		ParentController.showLog( DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + this.GetType().Name + 
			" : " + msg);
	}

	/// <summary>
	/// Sends at most one PermissionRequested event for each MULTIPLEPERMISSONSASKED callback: it
	/// reports only while the flag is set, then clears it.
	/// </summary>
	public override void trackMultiPermision()
	{
		if (isMultiPermissionAsked) {
			TrackingData analyticsObject = TrackingData.Instance;

			analyticsObject.setSt1("Permissions");
			analyticsObject.setSt2("Native");
			analyticsObject.setSt3("All");
			analyticsObject.setName("PermissionRequested");

			TrackingUtility.getInstance().trackAction(analyticsObject);
			isMultiPermissionAsked = false;
		}
	}

	public override void zaprHandling(bool isZaprEnabled)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");

			nativeUtility.CallStatic ("ZaprHandling", isZaprEnabled);
		}
	}

	public override void ZaprPermissions()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass nativeUtility = new AndroidJavaClass ("com.evsanor.nativefeatures.utils.NativeUtility");

			nativeUtility.CallStatic ("ZaprPermissions");
		}
	}

    /// <summary>
    /// On Android, stores the package versionCode in GameData; on other platforms the existing
    /// value is left as it is.
    /// </summary>
    public override void SetBundleVersionCode()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            GameData.Instance.bundleVersionCode = GetVersionCode();
        }
    }

    /// <summary>
    /// Returns the architecture string from Java GetDeviceDetails, or an empty string when not on
    /// Android.
    /// </summary>
    public override string GetAndroidArchitecture()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass nativeUtility = new AndroidJavaClass("com.evsanor.nativefeatures.deviceInfo.GetDeviceDetails");
            string deviceArchitecture = nativeUtility.CallStatic<string>("getAndroidArchitecture");
            return deviceArchitecture;
        }
        else
        {
            return string.Empty;
        }
    }

}
