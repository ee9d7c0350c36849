/*
 * Lazily created singleton over a native Android tracking object. initialize gets the current
 * Unity activity, fetches the Java class's singleton and initializes it with the activity and an
 * app id string. trackAppLuch and trackEvent forward their strings to that object.
 */
using UnityEngine;

public class NaniganScript 
{
	private static NaniganScript _nanigansinstance  = null;
	AndroidJavaObject activityInstance, activityContext;
	AndroidJavaObject instance;

	public static NaniganScript getInstance() 
	{
		if(_nanigansinstance == null) {
			_nanigansinstance = new NaniganScript();
		}
		return _nanigansinstance;
	}

	/// <summary>
	/// Must run before either track method, since they call instance, which stays null until then.
	/// </summary>
	public void initialize()
	{

		AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activityContext = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaClass AJC2 = new AndroidJavaClass("com.evsanor.nativefeatures.NanigansTracking");
		AndroidJavaObject AJO2 = AJC2.CallStatic<AndroidJavaObject>("getInstance");
		instance = AJO2;
		AJO2.Call("initialize", new object[2]{activityContext , new AndroidJavaObject("java.lang.String", "YOUR_APP_ID")});
	}

	public void trackAppLuch(string url){
		instance.Call("trackAppLaunch" , new AndroidJavaObject("java.lang.String" , url));
	}

	public void trackEvent(string eventType){
		instance.Call("trackEvent" , new AndroidJavaObject("java.lang.String" , eventType));
	}
}
