/*
 * Keeps one shared set of device descriptors, all stored as strings, which the rest of the program
 * reads and writes through the static Instance. Fields start as empty text, "0" for the idTypes
 * and "0.0" for the coordinates. InfoFromDevice.setDeviceDetails fills in the model, OS, id,
 * platform and idType, and adds the advertising id later when its callback arrives. ToString
 * gathers every property into one brace-wrapped line.
 */
using System.Text;

namespace CommonLibrary
{
	public class DeviceData
	{
		/// <summary>
		/// Created once when the type initializes; the private constructor keeps other code from
		/// making a second copy.
		/// </summary>
		private static readonly DeviceData instance = new DeviceData();
		
		private string _model = "";
		private string _osVersion = "";
		private string _manufacturer = "";
		private string _androidID = "";
		private string _deviceID = "";
		/// <summary>
		/// Holds the idType as text: "0" until InfoFromDevice.setDeviceDetails stores 1, 9 or 10.
		/// </summary>
		private string _deviceIDType = "0";
		private string _deviceID1 = "";
		private string _deviceIDType1 = "0";
		private string _networkOperator = "";
		private string _platform = "";		// Android, iOS, Desktop
		private string _pushToken = "";		// pushToken, regID, deviceID for push notification
        private string _connectionType = "";// wifi, mobile data
		/// <summary>
		/// Coordinates are kept as strings and stay "0.0" until they are set.
		/// </summary>
		private string _longitude = "0.0";
		private string _latitude = "0.0";
		private string _cityName = "";
		private string _adID = "";
		
		private DeviceData() {}

		/// <summary>
		/// idType of an id that stands in for a missing device id: the advertising id or the
		/// session id (the device's own kinds are 1 Android, 9 iOS, 10 desktop, InfoFromDevice).
		/// </summary>
		public enum DeviceIDType { kEADID = 2, kGDeviceIDSession = 3 }
		
		/// <summary>
		/// Property to access the Singleton object.
		/// </summary>
		public static DeviceData Instance {
			get {
				return instance;
			}
		}
		
		// getters and setters of the private variables

		public string model
		{
			// All properties are plain pass-throughs to their fields with no checks, so null can
			// be stored, and ToString then prints an empty value for it.
			get
			{
				return _model;
			}
			set
			{
				_model = value;
			}
		}
		
		public string osVersion
		{
			get
			{
				return _osVersion;
			}
			set
			{
				_osVersion = value;
			}
		}
		
		public string manufacturer
		{
			get
			{
				return _manufacturer;
			}
			set
			{
				_manufacturer = value;
			}
		}
		
		public string androidID
		{
			get
			{
				return _androidID;
			}
			set
			{
				_androidID = value;
			}
		}
		
		public string deviceID
		{
			get
			{
				return _deviceID;
			}
			set
			{
				_deviceID = value;
			}
		}
		
		public string deviceIDType
		{
			get
			{
				return _deviceIDType;
			}
			set
			{
				_deviceIDType = value;
			}
		}
		
		public string deviceID1
		{
			get
			{
				return _deviceID1;
			}
			set
			{
				_deviceID1 = value;
			}
		}
		
		public string deviceIDType1
		{
			get
			{
				return _deviceIDType1;
			}
			set
			{
				_deviceIDType1 = value;
			}
		}

		public string networkOperator
		{
			get
			{
				return _networkOperator;
			}
			set
			{
				_networkOperator = value;
			}
		}
		
		public string platform
		{
			get
			{
				return _platform;
			}
			set
			{
				_platform = value;
			}
		}
		
		/// <summary>
		/// Has no setter, so code outside the class can only read it.
		/// </summary>
		public string pushToken
		{
			get
			{
				return _pushToken;
			}
		}

		public string connectionType
		{
			get
			{
				return _connectionType;
			}
			set
			{
				_connectionType = value;
			}
		}

        public string longitude
        {
            get
            {
                return _longitude;
            }
            set
            {
                _longitude = value;
            }
        }

        public string latitude
        {
            get
            {
                return _latitude;
            }
            set
            {
                _latitude = value;
            }
        }

        public string cityName
		{
			get
			{
				return _cityName;
			}
			set
			{
				_cityName = value;
			}
		}

		public string adID
		{
			get
			{
				return _adID;
			}
			set
			{
				_adID = value;
			}
		}

		/// <summary>
		/// This method overrides the inbuilt ToString() method for printing. 
		/// </summary>
		public override string ToString() {
			// Builds one line such as {model:X,osVersion:Y,...,adID:Z}, with name:value pairs
			// separated by commas and none after the last. Values are inserted as they are, so a
			// comma or colon inside a value looks the same as a separator.
			StringBuilder stringBuilder = new StringBuilder("{");

			stringBuilder.Append("model:" + model + ",");
			stringBuilder.Append("osVersion:" + osVersion + ",");
			stringBuilder.Append("manufacturer:" + manufacturer + ",");
			stringBuilder.Append("androidID:" + androidID + ",");
			stringBuilder.Append("deviceID:" + deviceID + ",");
			stringBuilder.Append("deviceIDType:" + deviceIDType + ",");
			stringBuilder.Append("deviceID1:" + deviceID1 + ",");
			stringBuilder.Append("deviceIDType1:" + deviceIDType1 + ",");
			stringBuilder.Append("networkOperator:" + networkOperator + ",");
			stringBuilder.Append("platform:" + platform + ",");
			stringBuilder.Append("pushToken:" + pushToken + ",");
			stringBuilder.Append("connectionType:" + connectionType + ",");
			stringBuilder.Append("longitude:" + longitude + ",");
			stringBuilder.Append("latitude:" + latitude + ",");
			stringBuilder.Append("cityName:" + cityName + ",");
			stringBuilder.Append("adID:" + adID);

			stringBuilder.Append("}");

			return stringBuilder.ToString();
		}
	}
}
