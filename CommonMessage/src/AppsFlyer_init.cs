/*
 * Wraps the AppsFlyer SDK for the game. Awake publishes the component through the static instance,
 * init configures and starts the SDK with this object as conversion listener, and each track
 * method builds one string dictionary of event values and sends one or more named events with it.
 * Event names for login, purchase, game count and return day come from the prefix fields, with
 * game and return counts zero-padded by generateEventName. The conversion callbacks only log what
 * the SDK reports.
 */
using AppsFlyerSDK;
using System.Collections.Generic;
using UnityEngine;

public class AppsFlyer_init : MonoBehaviour, IAppsFlyerConversionData
{
    /// <summary>
    /// Set in Awake, so it stays null until this component has woken; callers reach the track
    /// methods through it.
    /// </summary>
    public static AppsFlyer_init instance = null;

    #region private fileds
    private string UT_FIRST_LOGIN = "ut_first_login";
    private string UT_SUBSEQUENT_LOGIN = "ut_subsequent_login";
    private string UT_FIRST_PURCHASE_SLAB_PREFIX = "ut_first_purchase_slab_";
    private string UT_PURCHASE_SLAB_PREFIX = "ut_purchase_slab_";
    private string UT_GAME_NO_EVENT_PREFIX = "ut_game_no_";
    private string UT_RETURN_EVENT_PREFIX = "ut_return_day_";

    /// <summary>
    /// Sent as af_param_10 by trackReturningPlayer and trackGamePlay.
    /// </summary>
    private string ServerType = "";
    #endregion //end of private data

    #region AppsFlyer Lifecycle management methods
    void Awake()
    {
        instance = this;
    }

    public void init(string appID, string appKey, string currencyCode, string userID)
    {
        AppsFlyer.setIsDebug(false);
        AppsFlyerAndroid.validateAndSendInAppPurchase("publicKey", "signature", "purchaseData", "price", "currency", null, this);
        AppsFlyer.setCurrencyCode(currencyCode);
        // Currency and customer user ID are set before initSDK and startSDK are called.
        AppsFlyer.setCustomerUserId(userID);

        // Conversion callbacks come to this object.
        AppsFlyer.initSDK(appKey, appID, this);
        AppsFlyer.startSDK();

    }
    #endregion


    #region AF Api methods.. you can call these methos any time when needed   //Pass int params for level, Content_Id, Score and Revenue
    public void trackRevenue(int ProductId, string ProductPrice, bool firstpurchase, int purchaseDaySlab)
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_customer_user_id", "" + CommonLibrary.UserData.Instance.playerID);


        eventValue.Add("af_content_id", "" + ProductId);
        eventValue.Add("af_revenue", ProductPrice);
        eventValue.Add("af_param_10", "");
        // All events below share one dictionary, so on a first purchase af_param_4 also goes out
        // with af_purchase and the slab event; for slab 2 the events are ut_first_purchase_slab_2,
        // af_purchase and ut_purchase_slab_2, with the slab number unpadded.
        if (firstpurchase)
        {
            eventValue.Add("af_param_4", "FirstPurchase");
            AppsFlyer.sendEvent(UT_FIRST_PURCHASE_SLAB_PREFIX + purchaseDaySlab, eventValue);
        }
        AppsFlyer.sendEvent("af_purchase", eventValue);
        AppsFlyer.sendEvent(UT_PURCHASE_SLAB_PREFIX + purchaseDaySlab, eventValue);
    }

    public void trackLogin(int LoginCount)
    {
        string SessionID = GameData.Instance.sessionId;
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_customer_user_id", "");
        eventValue.Add("af_param_2", "" + LoginCount);
        eventValue.Add("af_param_10", "");

        AppsFlyer.sendEvent("af_login", eventValue);
        
       // Only a count of exactly 1 sends ut_first_login; any other value, including 0, sends
       // ut_subsequent_login. Unlike the other track methods, af_customer_user_id is sent empty
       // here.
       if (LoginCount == 1)
            {
                AppsFlyer.sendEvent(UT_FIRST_LOGIN, eventValue);
            }
            else
            {
                AppsFlyer.sendEvent(UT_SUBSEQUENT_LOGIN, eventValue);
            }
        

    }

    public void trackReturningPlayer(int returnDayCount)
    {

        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_customer_user_id", string.Empty + CommonLibrary.UserData.Instance.playerID);
        eventValue.Add("af_param_1", string.Empty + returnDayCount);
        eventValue.Add("af_param_10", ServerType);
        AppsFlyer.sendEvent("af_re_engage", eventValue);
        AppsFlyer.sendEvent(generateEventName(UT_RETURN_EVENT_PREFIX, returnDayCount), eventValue);
    }
    public void trackGamePlay(int GameCount)
    {

        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_customer_user_id", string.Empty+CommonLibrary.UserData.Instance.playerID);
        eventValue.Add("af_level", string.Empty + GameCount);
        eventValue.Add("af_param_10", ServerType);
        AppsFlyer.sendEvent("af_level_achieved", eventValue);
        AppsFlyer.sendEvent(generateEventName(UT_GAME_NO_EVENT_PREFIX, GameCount), eventValue);
    }

    /// <summary>
    /// Zero-pads counts under 1000 to three digits by taking the tail of the padding: 7 gives
    /// prefix007, 42 gives prefix042, 1234 gives prefix1234. A negative count such as -5 gives
    /// prefix0-5, and -100 or less has four characters, so Substring throws.
    /// </summary>
    private string generateEventName(string prefix, int count)
    {
        string padding = "000";
        string stringValue = "" + count;

        if (count >= 1000)
        {
            return prefix + count;
        }

        return prefix + padding.Substring(stringValue.Length) + stringValue;

    }


    #endregion
    #region Conversion Data Callbacks
    /// <summary>
    /// Each IAppsFlyerConversionData callback logs its payload or error under its own name through
    /// AFLog.
    /// </summary>
    public void onConversionDataSuccess(string conversionData)
    {
        AppsFlyer.AFLog("onConversionDataSuccess", conversionData);
        Dictionary<string, object> conversionDataDictionary = AppsFlyer.CallbackStringToDictionary(conversionData);
    }
    public void onConversionDataFail(string error)
    {
        AppsFlyer.AFLog("onConversionDataFail", error);
    }
    public void onAppOpenAttribution(string attributionData)
    {
        AppsFlyer.AFLog("onAppOpenAttribution", attributionData);
        Dictionary<string, object> attributionDataDictionary = AppsFlyer.CallbackStringToDictionary(attributionData);
    }
    public void onAppOpenAttributionFailure(string error)
    {
        AppsFlyer.AFLog("onAppOpenAttributionFailure", error);
    }
    #endregion
}
