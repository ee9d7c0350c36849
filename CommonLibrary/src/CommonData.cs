/*
 * Holds shared library settings. These are the callback delegate types, the image host that
 * ImageURLGenerator uses for bot URLs, and a vibration flag read through LocalStorageUtility.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;

namespace CommonLibrary
{
	public class CommonData {
		//General Configurations Callbacks
		public delegate void GenericCallback();
		public delegate void GenericCallbackWithDictionaryData(IDictionary dictionary);

   	    public static string IMAGE_LOAD_URL = "assets.gamehost.example";
		private static string _currentLang = "English";

		
		public static bool getIsVibrationOn()
		{
			// This is false when the key was never stored, because only a stored 1 reads as true.
			return LocalStorageUtility.getBooleanValue("vibrationPrefValue");
		}
	}
}
