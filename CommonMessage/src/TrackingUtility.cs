/*
 * Sends tracking events as HTTP GET requests to a collector URL. Both trackData overloads build a
 * query string, either from a dictionary or from TrackingData.getData, and pass it with a path
 * such as ACTION to sendRequest. sendRequest appends the session and player IDs and starts a
 * coroutine that waits on the WWW request, then logs the outcome with the query stripped. Start
 * picks the base URL and publishes the instance, so getInstance returns null until a component has
 * started.
 */
using System;

using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using CommonLibrary;
public class TrackingUtility : MonoBehaviour
{
	public static TrackingUtility instance;


	public static string ACTION = "/a";
	public static string LAUNCH = "/l";
	public static string LOGIN_FAIL_PATH = "/cf";

	private static string baseURL = GameConstants.WEBCOLLECTOR_URL;

	/// <summary>
	/// Read once when the class is first used, so later changes in GameData are not seen unless
	/// setSessionID is called.
	/// </summary>
	private static string sessionID = GameData.Instance.sessionId;

	void
	Start ()
	{
		// For two specific application identifiers the UR collector URL is used; every other build
		// uses WEBCOLLECTOR_URL.
		if (Application.identifier.Equals ("com.evsanor.ultimaterummy.playstore") || Application.identifier.Equals ("com.evsanor.ultimaterummy.ios")) {
			baseURL = GameConstants.UR_WEBCOLLECTOR_URL;
		} else {
			baseURL = GameConstants.WEBCOLLECTOR_URL;
		}
		instance = this;
	}

	public static TrackingUtility getInstance ()
	{
		return instance;
	}

	public static void setBaseURL (string baseURL)
	{
		TrackingUtility.baseURL = baseURL;
	}

	public static bool hasSessionID ()
	{
		return !(string.IsNullOrEmpty (sessionID));
	}

	private static string getSessionID ()
	{
		return "sid=" + sessionID;
	}

	public static void setSessionID (string sessionID)
	{
		TrackingUtility.sessionID = sessionID;
	}

	private static string getPlayerID ()
	{
		return "uid=" + UserData.Instance.playerID;
	}
	
	public void trackAction (TrackingData data)
	{
		trackData (data, ACTION);
	}
    
	public void trackData (Dictionary<string,string> data, string trackingPath)
	{
		try {
			string paramStrings = string.Empty;
			foreach (KeyValuePair<string, string> param in data) {
				string val = param.Value;
				// Null or empty values are sent as na, so every key still appears with a value.
				if (val == null || val.Length <= 0) {
					val = "na";
				}
				paramStrings = paramStrings + param.Key + "=" + Uri.EscapeDataString (val) + "&";
			}
			// Drops the trailing ampersand. With an empty dictionary, Substring throws; the catch
			// logs the error and nothing is sent.
			paramStrings = paramStrings.Substring (0, paramStrings.Length - 1);
			// Values are escaped above; spaces left in keys are sent as '+'.
			paramStrings = paramStrings.Replace (" ", "+");
			sendRequest (paramStrings, trackingPath);
		} catch (Exception e) {
			Console.WriteLine ("trackData Exception : " + e);
		}
	}
    
	public void trackData (TrackingData data, string trackingPath)
	{
		try {
			sendRequest (data.getData (), trackingPath);
			// Reset runs only if sendRequest returned without throwing, so a failure leaves the
			// data in place.
			data.reset ();
		} catch (Exception e) {
			Console.WriteLine ("trackData2 Exception : " + e);
		}
	}
	
	private void sendRequest (string content, string trackingPath)
	{
		string paramStrings = content;
		// Example: content n=x with session s1 and player 7 becomes n=x&sid=s1&uid=7, which is
		// requested at baseURL plus /a?n=x&sid=s1&uid=7.
		content = paramStrings + "&" + getSessionID () + "&" + getPlayerID ();

		string requestUrl = baseURL + trackingPath + "?" + content;
		
		WWW handler = new WWW (requestUrl);
		
		StartCoroutine (sendUnityWebRequest (handler));
	}
	
	IEnumerator sendUnityWebRequest (WWW www)
	{
		yield return www;
		
		string logUrl = www.url == null ? www.url : www.url.Split ('?') [0];
		if (www.error == null) {
			ParentController.showLog (logUrl + "<TrackingUtility : WWW Success " + www.text);
		} else {
			ParentController.showLog (logUrl + "<TrackingUtility : WWW error " + www.error);
		}
	}
}
