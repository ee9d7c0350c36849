/*
 * Keeps a component alive across scenes to receive device and session values as single-string
 * messages. Each handler writes its string into the shared DeviceData, GameData or tracking
 * singletons, so code that reads those singletons does not depend on where the values came from.
 * The advertiser-ID handler also sends a tracking event.
 */
using UnityEngine;
using System;
using CommonLibrary;

public class iOSDataReceiver : MonoBehaviour {
	public static iOSDataReceiver instance;
	public string Sessionid;

	public static string MANUFACTURER = "Manufacturer";
	public static string ANDROID_ID_VALUE = "Android-ID";
	public static string DEVICE_ID_TYPE = "Device-ID Type";
	public static string DEVICE_ID1 = "Device-ID1";
	public static string DEVICE_ID_TYPE1 = "Device-ID Type1";
	public static string PLATFORM = "IOS";
	public static string ADVERTISEMENT_ID = "AdvertisementID";
	public static string EMAIL_ID_M = "emailIdM";
	public static string LATITUDE = "latitude";
	public static string LONGITUDE = "longitude";
	public static string CITY = "city";
	public static string ANDROIDID = "AndroidID";
	/// <summary>
	/// Stores the latest instance in the static field and keeps the object alive across scene
	/// loads.
	/// </summary>
	private void Awake() {
		instance = this;
		DontDestroyOnLoad (this);
	}

	public void onPopUpCallBack(string buttonIndex)
	{
		
		int tmpindex = Convert.ToInt16(buttonIndex);
		switch(tmpindex){
		case 1:
			
			break;
		case 0:
			
            break;
		}
	}
		
	private void OnGameReopened(string inActiveFrom){
		// Exact, case-sensitive match: only "LOCK" triggers the reopen handling.
		if (inActiveFrom == "LOCK") {
			MessageHandler.Instance.onGameReopenFromLock ();
		} else if (inActiveFrom == "HOME") {
			
		}

	}

	private void OnAdvIdReceive(string AdvertiserID) {

		// The ID is stored before the null check, so it is kept even when no tracking event can be
		// sent.
		DeviceData deviceDataObj = DeviceData.Instance;
		deviceDataObj.adID = AdvertiserID;

		if (TrackingData.Instance == null) {
			return;
		}
		TrackingData analyticsObject = TrackingData.Instance;
		analyticsObject.setSt1 (DeviceData.Instance.adID);
		analyticsObject.setSt3 ("2");
		analyticsObject.setName ("AdvertiserId");

		TrackingUtility.getInstance().trackAction(analyticsObject);
	}

	private void OnNetworkNameReceive(string networkName)
	{
		DeviceData deviceDataObj = DeviceData.Instance;
		deviceDataObj.networkOperator = networkName;
	}

	private void OnDeviceIDReceive(string DeviceID)
	{
		// Only deviceID comes from the message. The other fields receive the fixed strings
		// declared above, so latitude becomes "latitude" and manufacturer becomes "Manufacturer".
		DeviceData deviceDataObj = DeviceData.Instance;
		deviceDataObj.deviceID = DeviceID;
		deviceDataObj.deviceIDType = DEVICE_ID_TYPE;

		deviceDataObj.deviceID1 = DEVICE_ID1;
		deviceDataObj.deviceIDType1 = DEVICE_ID_TYPE1;

		deviceDataObj.latitude = LATITUDE;
		deviceDataObj.longitude = LONGITUDE;

		deviceDataObj.cityName = CITY;
		deviceDataObj.androidID = ANDROIDID;

		deviceDataObj.manufacturer = MANUFACTURER;
	}

	private void OnDeviceModelReceive(string deviceModel)
	{
		DeviceData deviceDataObj = DeviceData.Instance;
		deviceDataObj.model = deviceModel;
	}

	private void OnDeviceSystemVersionReceive(string systemversion)
	{
		DeviceData deviceDataObj = DeviceData.Instance;
		deviceDataObj.osVersion = systemversion;
	}

	private void OnDeviceSystemNameReceive(string systemName)
	{

	}


	private void OnSessionIDReceive(string ReceivedSessionId)
	{
		// The same ID is written to this component, to GameData and to TrackingUtility.
		Sessionid = ReceivedSessionId;
		GameData.Instance.sessionId = ReceivedSessionId;
		TrackingUtility.setSessionID(GameData.Instance.sessionId);

		Debug.Log ("SessioID Receive == "+GameData.Instance.sessionId);
	}

	private void OnConnectionTypeReceive(string connType)
	{
		DeviceData deviceDataObj = DeviceData.Instance;
		deviceDataObj.connectionType = connType;

		// Empty-looking values are replaced: null, "", " " or the text "null" become "WIFI" when
		// the device is reachable through a local area network and "NoNetwork" otherwise.
		// Mobile-data reachability therefore also gives "NoNetwork".
		if (connType == null || connType == "null" || connType == string.Empty || connType == " " || string.IsNullOrEmpty(connType)) {

			if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
				deviceDataObj.connectionType = "WIFI";
			} else {
				deviceDataObj.connectionType = "NoNetwork";
			}
		}
	}

    private void onBundleVersionCodeReceive(string versionCode)
    {
		// int.Parse throws on null or non-numeric text; for example, "57" becomes 57.
		GameData.Instance.bundleVersionCode = int.Parse(versionCode);
    }

}
