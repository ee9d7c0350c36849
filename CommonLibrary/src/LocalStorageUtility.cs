/*
 * Thin static wrappers over Unity PlayerPrefs to store, read, check and delete values by key; the
 * config methods are plain string storage under another name.
 */
using UnityEngine;

namespace CommonLibrary
{
	public class LocalStorageUtility
	{

		public static void storeLocally(string name, string value)
		{
			PlayerPrefs.SetString(name, value);
		}

		public static void storeLocally(string name, int value)
		{
			PlayerPrefs.SetInt(name, value);
		}

		public static void storeLocally(string name, float value)
		{
			PlayerPrefs.SetFloat (name, value);
		}

		public static void storeLocally(string name, bool value)
		{
			// Booleans are kept as int 1 or 0, which is the only form getBooleanValue reads back
			// as true.
			PlayerPrefs.SetInt(name, value?1:0);
		}

		public static string getStringValue(string name)
		{
			// Missing keys give an empty string here and 0 in getIntValue rather than failing.
			return PlayerPrefs.GetString(name,"");
		}

		public static int getIntValue(string name)
		{
			return PlayerPrefs.GetInt(name, 0);
		}

		public static bool getBooleanValue(string name)
		{
			// A missing key reads as 0, so false; any stored int other than 1 is also false.
			return PlayerPrefs.GetInt(name) == 1 ? true : false;
		}

		public static void clearData(string name)
		{
			PlayerPrefs.DeleteKey (name);
		}

		public static bool hasEntry(string name)
		{
			return PlayerPrefs.HasKey (name);
		}

		public static void saveConfig(string configName, string configuration)
		{
		    // Shares the string key space with storeLocally, so a config name can clash with any
		    // other string key.
		    LocalStorageUtility.storeLocally(configName, configuration);
		}

		public static string getConfig(string configName)
		{
			return LocalStorageUtility.getStringValue(configName);
		}

		public static void clearConfig(string configName)
		{
			PlayerPrefs.DeleteKey (configName);
		}

	}
}
