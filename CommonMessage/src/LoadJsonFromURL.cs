/*
 * Downloads a JSON custom-message config and reports the result through a callback that the caller
 * supplies. loadJson picks the production or staging URL, counts the attempt, stores the callback
 * and starts the downloadJSON coroutine. A network error, empty text or text that fails to parse
 * sets a retry flag, and Update acts on it after a short delay by calling loadJson again until the
 * attempt limit is passed. On success the parsed details are stored on GamePlayUtils, JsonLoaded
 * fires, and parseCustomMsgConfigJson chooses between the popup and the login screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommonLibrary;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class LoadJsonFromURL : MonoBehaviour {

	public static string JSON_FILE_URL = "https://assets.cardgames.example/custom_msg_config/json/ur_gp_custom_msg_config.json";
	public static string JSON_FILE_URL_STAGING = "https://s3-ap-southeast-1.amazonaws.com/assets.cardgames.example/custom_msg_config_staging/json/ur_gp_custom_msg_config.json";
	static string jsonFileURLVal = "";
	/// <summary>
	/// Attempt counter shared by all retries; it is only reset to 0 when the retries run out.
	/// </summary>
	static int attemptCount = 0;
	static int MAX_ATTEMPT = 3;
	/// <summary>
	/// Seconds Update waits after a failure before it tries again.
	/// </summary>
	static float delayVal = 0.2f; 

	/// <summary>
	/// Callback kept from the latest loadJson call; tryLoadJson passes it back in so every retry
	/// reports to the same listener.
	/// </summary>
	static LoadJsonFromURL.JsonLoadedCallBackInterface jsonLoadedCallBackVal;

	public interface JsonLoadedCallBackInterface
	{
		void JsonLoaded ();
		void JsonLoadFailed (Dictionary<string, object> data = null);
		void ShowCustomMsgPopup ();
		void ProceedToLoginScrn (Dictionary<string, object> data = null);
	}

	static Dictionary<string, object> data;
	static LoadJsonFromURL instance = null;
	/// <summary>
	/// Time built up by Update since the current failure; it is set back to 0 each time a retry
	/// starts.
	/// </summary>
	static float delayTimer;
	bool isTryAgain = false;

	public static LoadJsonFromURL Instance
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// Keeps the object alive across scene loads so a pending retry still runs, and makes the
	/// newest instance the one that Instance returns.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad (this.gameObject);
		instance = this;
	}

	/// <summary>
	/// Can run more than once: it overwrites the URL for the current server, increments
	/// attemptCount and replaces the stored callback before it starts a fresh download.
	/// </summary>
	public void loadJson (LoadJsonFromURL.JsonLoadedCallBackInterface jsonLoadedCallBack)
	{
		if (GameData.Instance.isProductionServer) {
			JSON_FILE_URL = @"https://assets.cardgames.example/custom_msg_config/json/ur_gp_custom_msg_config.json";
		} else {
			JSON_FILE_URL = @"https://s3-ap-southeast-1.amazonaws.com/assets.cardgames.example/custom_msg_config_staging/json/ur_gp_custom_msg_config.json";
		}

		attemptCount++;
		jsonLoadedCallBackVal = jsonLoadedCallBack;

		// If starting the coroutine throws, no retry is scheduled and the caller goes straight to
		// the login screen without data.
		try {
			StartCoroutine (downloadJSON ());
		} catch (Exception e) {
			Debug.Log (e.Message);

			jsonLoadedCallBackVal.ProceedToLoginScrn ();
		}
	}

	IEnumerator downloadJSON()
	{
		WWW www = new WWW (JSON_FILE_URL);
		yield return www;
		if ( www.error == null ) {
			string jsonStr = www.text;
			if ( jsonStr != null && jsonStr.Length > 0 ) 
			{
				// Text that does not parse into an object goes to tryAgain, as an empty download
				// does.
				CustomMessageDetails customMsgDetails = null;
				try {
					customMsgDetails = JsonConvert.DeserializeObject<CustomMessageDetails> ( jsonStr );
				} catch (Exception e) {
					Debug.Log (e.Message);
				}
				if (customMsgDetails == null) {
					tryAgain ();
					yield break;
				}
				Debug.Log ( "Json Downloaded " + customMsgDetails.Is_img_msg + " " + customMsgDetails.Message_str);

				// The details are stored before the callbacks fire, so JsonLoaded handlers can
				// already read them from GamePlayUtils.
				GamePlayUtils.Instance.CustomMessageDetails = customMsgDetails;

				// With no callback stored, the details are still saved, but neither JsonLoaded nor
				// the popup/login routing happens.
				if (customMsgDetails != null && jsonLoadedCallBackVal != null) {
					jsonLoadedCallBackVal.JsonLoaded ();
					parseCustomMsgConfigJson (customMsgDetails);
				}
			} else {
				tryAgain ();
			}
		} else {
			Debug.Log ( "ERROR: " + www.error);
			tryAgain ();
		}
	}

	/// <summary>
	/// Only raises a flag; the retry itself happens later in Update, on the main loop, after
	/// delayVal.
	/// </summary>
	void tryAgain()
	{
		isTryAgain = true;
	}

	void Update() {
		if (isTryAgain) 
		{
			delayTimer += Time.deltaTime;
			// At 0.2 s and about 60 fps the retry starts roughly 12 frames after the failure.
			if (delayTimer >= delayVal) {
				delayTimer = 0;
				isTryAgain = false;
				tryLoadJson ();
			}
		}
	}


	void tryLoadJson()
	{
		Debug.Log ( "tryLoadJson : attemptCount = " + attemptCount + " : MAX_ATTEMPT = " + MAX_ATTEMPT);
		// attemptCount is already 1 after the first call, so the check lets in at most four
		// downloads: counts 1, 2 and 3 pass and each retry raises the count, and a fourth failure
		// (count 4) reports JsonLoadFailed.
		if (attemptCount <= MAX_ATTEMPT) {
			loadJson (jsonLoadedCallBackVal);
		} else {
			Debug.Log ("tryLoadJson : Failed Loading the file after " + MAX_ATTEMPT + " attempts");
			// Resetting the counter lets a later loadJson call start over with a full set of
			// attempts.
			attemptCount = 0;
			jsonLoadedCallBackVal.JsonLoadFailed (data);
		}
	}

	void parseCustomMsgConfigJson ( CustomMessageDetails massageDetails ) {

		// Show_custom_msg is compared case-insensitively with "true"; any other value skips the
		// version check and goes to the login screen.
		if (massageDetails.Show_custom_msg.Equals("true", StringComparison.OrdinalIgnoreCase)) {
			bool showCustomMsg = checkAppVersionCode (massageDetails.App_version_min, massageDetails.App_version_max);

			if (showCustomMsg) {
				jsonLoadedCallBackVal.ShowCustomMsgPopup ();
			} else {
				jsonLoadedCallBackVal.ProceedToLoginScrn (data);
			}
		} else {
			jsonLoadedCallBackVal.ProceedToLoginScrn (data);
		}
	}

	/// <summary>
	/// Returns true only when min is a positive number, max is not "0", and the app's
	/// bundleVersionCode is non-zero and lies in the range min..max inclusive; for example min 10,
	/// max 20 and current 15 gives true, and max "0" always gives false.
	/// </summary>
	bool checkAppVersionCode ( string appVersionMin, string appVersionMax )
	{ 
		bool showPopup = false;
		if (!appVersionMin.Equals ("0", StringComparison.OrdinalIgnoreCase)) {
			int minVersion = int.Parse (appVersionMin);
			
			if (minVersion > 0) {
				int currentAppVersion = GameData.Instance.bundleVersionCode;

				if (!appVersionMax.Equals ("0", StringComparison.OrdinalIgnoreCase)) {
					int maxVersion = int.Parse (appVersionMax);

					if (maxVersion > 0 && maxVersion > minVersion) {
						// Both branches test the same range, so when max is not above min only
						// current == min == max can pass.
						if (currentAppVersion != 0 && currentAppVersion >= minVersion && currentAppVersion <= maxVersion) {
							showPopup = true;
						}
					} else {
						if (currentAppVersion != 0 && currentAppVersion >= minVersion && currentAppVersion <= maxVersion) {
							showPopup = true;
						}
					}
				}
			}
		} 

		return showPopup;
	} 
}
