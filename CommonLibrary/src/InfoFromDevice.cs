/*
 * Fills the shared DeviceData from Unity's SystemInfo and Application: first model, OS and device
 * id, then a platform name and idType chosen by the runtime platform, then an asynchronous request
 * for the advertising id.
 */
using UnityEngine;

namespace CommonLibrary
{
	public class InfoFromDevice
	{
		public static void setDeviceDetails()
		{
			DeviceData deviceData = DeviceData.Instance;
			deviceData.model = SystemInfo.deviceModel;
			deviceData.osVersion = SystemInfo.operatingSystem;
			deviceData.manufacturer = SystemInfo.deviceModel;
			deviceData.deviceID = SystemInfo.deviceUniqueIdentifier;
			
			string platform;
			int deviceIDType = 1;
			
			switch(Application.platform)
			{
			case RuntimePlatform.Android:
				platform = "Android";
				deviceIDType = 1;
				break;
			case RuntimePlatform.IPhonePlayer:
				platform = "iOS";
				deviceIDType = 9;
				break;
			default:
				platform = "Desktop";
				deviceIDType = 10;
				// Only the desktop branch cuts the id, keeping its first 20 characters.
				if (deviceData.deviceID.Length > 20)
					deviceData.deviceID = deviceData.deviceID.Substring(0,20);
				break;
			}
			
			deviceData.platform = platform;
			deviceData.deviceIDType = deviceIDType.ToString();
			
			Application.RequestAdvertisingIdentifierAsync(adIdReceived);
		}
		
		private static void adIdReceived(string adId, bool trackingEnabled, string errorMsg)
		{
			// The ad id is stored only when no error text came back; otherwise adID keeps its
			// previous value.
			if((errorMsg == null || errorMsg.Length == 0))
			{
				DeviceData.Instance.adID = adId;
			}
		}
	}
}
