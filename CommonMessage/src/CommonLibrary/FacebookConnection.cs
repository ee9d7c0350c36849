/*
 * Wraps the Facebook Unity SDK as a single shared instance that drives login and hands the result
 * to a FacebookLoginCallback. Control runs from initializeSDK or login to the SDK's init or login
 * callback. When the user is logged in, it continues to loadUserData, the /me request, and the
 * apprequests request, then sendUserData passes a dictionary to the callback. On failure,
 * sendErrorMessage converts the SDK error into a user-facing message, logs out for most errors,
 * shows a toast and delivers a dictionary containing only the error key. The callback field and
 * userData dictionary are shared by all these steps and are overwritten by each new call, so only
 * the most recent caller receives results.
 */
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace CommonLibrary
{
    public class FacebookConnection
    {
        readonly string CLASSNAME;
        /// <summary>
        /// Created once in the static constructor, so Instance is never null and all callers share
        /// the same callback and user data.
        /// </summary>
        private static readonly FacebookConnection instance;
        /// <summary>
        /// Replaced by every initializeSDK or login call. A result still in flight from an earlier
        /// call is delivered to whichever callback was stored last.
        /// </summary>
        private FacebookLoginCallback iLoginCallback;
        /// <summary>
        /// Filled with the /me fields by meRequestCallback and then extended with the apprequests
        /// key, or replaced by sendErrorMessage with a dictionary holding only the error entry.
        /// </summary>
        private Dictionary<string, object> userData;

        static FacebookConnection()
        {
            instance = new FacebookConnection();
        }

        private FacebookConnection()
        {
            CLASSNAME = this.GetType().Name;
        }

        public static FacebookConnection Instance
        {
            get
            {
                return instance;
            }
        }

        /******************** FACEBOOK API Calls STARTS HERE *******************************/
        public void initializeSDK(FacebookLoginCallback callback)
        {
            this.iLoginCallback = callback;
            // The SDK calls initCallback when initialization finishes. If a session already
            // exists, it goes on to fetch user data; otherwise the callback is told init finished
            // without a login.
            FB.Init(this.initCallback);
        }

        public void login(FacebookLoginCallback callback, string permissions = "public_profile,email")
        {
            this.iLoginCallback = callback;

            // Tells the callback that work is in progress before any SDK call. loadUserData sends
            // the same notification again on the logged-in path.
            setLoginUnderProcessStatus();

            if (FB.IsLoggedIn)
            {
                loadUserData();
            }
            else
            {
                // Splits on commas without trimming, so the default gives ["public_profile",
                // "email"], while "public_profile, email" would keep a leading space on the second
                // entry.
                List<string> permissionList = new List<string>(permissions.Split(','));
                FB.LogInWithReadPermissions(permissionList, this.loginCallback);
                // Auth-display tracking is sent only on this path, right after the login dialog is
                // requested.
                trackingFBAuthDisplay();
            }
        }

        public void logout()
        {
            FB.LogOut();
        }

        public void showInviteFriendsPopup(string message, List<string> playerIDs)
        {
        }

        public void sendDirectRequests(string message, List<string> playerIDs)
        {
        }

        public void fetchAppUserFriends()
        {
        }

        /// <summary>
        /// For the first three types the value is built into the event name, so ("nthGamePlayed",
        /// 5) logs "USER_PLAYED_5_NL_GAMES" and ("moreThanXPurchase", 500) logs
        /// "REVENUE_GREATER_500". "purchases" logs the value as a float purchase amount in INR. An
        /// unrecognized eventType logs nothing.
        /// </summary>
        public void trackFbAppEvents(string eventType, long value)
        {
            //_____________ FACEBOOK APP EVENTS : START _____________
            string fbEventName = string.Empty;

            // Send message to FACEBOOK TO TRACK APP EVENTS
            switch (eventType)
            {
                case "nthGamePlayed":
                    fbEventName = "USER_PLAYED_" + value + "_NL_GAMES";
                    FB.LogAppEvent(fbEventName);
                    break;

                case "purchaseWithinXHours":
                    fbEventName = "PURCHASE_WITHIN_" + value + "_HOURS";
                    FB.LogAppEvent(fbEventName);
                    break;

                case "moreThanXPurchase":
                    fbEventName = "REVENUE_GREATER_" + value;
                    FB.LogAppEvent(fbEventName);
                    break;

                case "appinstalls":
                    fbEventName = "fb_mobile_install_app";
                    FB.LogAppEvent(fbEventName);
                    break;

                case "fbAppEventsLaunch":
                    FB.LogAppEvent(AppEventName.ActivatedApp);
                    break;

                case "purchases":
                    float floatVal = value;
                    Debug.Log("floatVal : " + value);
                    FB.LogPurchase(floatVal, "INR");
                    break;
            }
        }

        /**************************************** CALLBACK METHODS FOR ALL FB API CALLS *******************************************/
        //_____________ CALLBACK TO INITIALIZE SDK : START _____________
        private void initCallback()
        {
            // On success, the activate-app event is logged first, whether or not a user is logged
            // in.
            if (FB.IsInitialized)
            {
                CommonUtility.debugLog = CLASSNAME + " : initCallback() : Successfully Initialized!";

                // ACTIVATE APP
                this.trackFbAppEvents("fbAppEventsLaunch", 0);

                if (FB.IsLoggedIn)
                {
                    CommonUtility.debugLog = CLASSNAME + " : initCallback() : Already Logged In.";
                    loadUserData();
                }
                else if (this.iLoginCallback != null)
                    this.iLoginCallback.fbLoginComplete(null);     // Initialized but not logged in
            }
            // Failed to Initialize
            else
            {
                CommonUtility.warningLog = CLASSNAME + " : initCallback() : Failed to Initialize Facebook SDK";
            }
        }
        //_____________ CALLBACK TO INITIALIZE SDK : END _____________

        //_____________ CALLBACK TO LOGIN : START _____________
        private void loginCallback(ILoginResult result)
        {
            // No error but no session means the user closed the dialog. The code shows a toast,
            // sends "Login Cancelled" (which sendErrorMessage passes through unchanged) and tracks
            // the failure.
            if (result.Error == null)
            {
                if (FB.IsLoggedIn)
                {
                    loadUserData();
                }
                else
                {
                    CommonUtility.debugLog = CLASSNAME + " : loginCallback() : Login Cancelled!";
                    NativeCall.Instance.showToast("Login Cancelled");
                    sendErrorMessage("Login Cancelled");
                    trackingFBConnectFailed();
                }
            }
            else
            {
                CommonUtility.warningLog = CLASSNAME + " : loginCallback() : " + result.Error;
                sendErrorMessage(result.Error);
                trackingFBConnectFailed();
            }
        }
        //_____________ CALLBACK TO LOGIN : END _____________

        private void loadUserData()
        {
            CommonUtility.debugLog = CLASSNAME + " : loadUserData()";
            // The connecting message is stored on the controller and also shown as a toast before
            // the Graph request starts.
            ParentController.Instance.connectingMsgToDisplay = GamePlayConstants.CONNECTING_TO_FACEBOOK_MESSAGE;
            NativeCall.Instance.showToast(GamePlayConstants.CONNECTING_TO_FACEBOOK_MESSAGE);
            setLoginUnderProcessStatus();
            // Requests the fields listed in FB_ME_REQUEST. meRequestCallback receives the reply
            // and starts the second request.
            FB.API(FBConstants.FB_ME_REQUEST, HttpMethod.GET, this.meRequestCallback);
        }

        //_____________ CALLBACK TO MY REQUESTS API : START _____________
        private void meRequestCallback(IGraphResult result)    // Facebook.Unity.IGraphResult result
        {
            if (result.Error == null)
            {
                // userData must be filled here before appRequestCallback adds the apprequests
                // entry to it.
                userData = (Dictionary<string, object>)result.ResultDictionary;
                FB.API("/me/" + FBConstants.APP_REQUESTS, HttpMethod.GET, this.appRequestCallback);
            }
            else
            {
                CommonUtility.warningLog = CLASSNAME + " : meRequestCallback() : " + result.Error;
                // On a /me error the apprequests request is never made, and the error dictionary
                // is delivered instead of user data.
                sendErrorMessage(result.Error);
            }
        }
        //_____________ CALLBACK TO MY REQUESTS API : END _____________

        //_____________ CALLBACK TO APP'S REQUESTS API : START _____________
        private void appRequestCallback(IGraphResult result)
        {
            // NEW LIST OF IDs
            List<long> appRequestIDs = new List<long>();

            // Neither an apprequests error nor an exception stops the login: in every case the
            // code below still adds the key and calls sendUserData, so the callback receives the
            // /me data.
            if (result.Error == null)
            {
                try
                {
                    foreach (KeyValuePair<string, object> pair in result.ResultDictionary)
                    {
                        CommonUtility.debugLog = CLASSNAME + " : " + pair.Key + " = " + pair.Value.GetType();
                    }

                    // Reads the "data" array from the reply. A missing key or a different type
                    // throws, which is caught below and sets the LoginHandler failure flag.
                    List<object> appRequestList = (List<object>)result.ResultDictionary["data"];

                    foreach (object appRequestID in appRequestList)
                    {
                    }
                }
                catch (System.Exception exp)
                {
                    CommonUtility.errorLog = CLASSNAME + " : appRequestCallback() : Exception : " + exp.Message;

                    this.handleLoginFailure();
                }
            }
            // USER_REQUESTS ERROR
            else
            {
                CommonUtility.warningLog = CLASSNAME + " : appRequestCallback() : " + result.Error;
            }

            try
            {
                // Dictionary.Add throws if the key is already present. That sets the failure flag,
                // but the data is still sent on the next line.
                userData.Add(FBConstants.APP_REQUESTS, appRequestIDs);
            }
            catch
            {
                this.handleLoginFailure();
            }
            sendUserData();
        }
        //_____________ CALLBACK TO APP'S REQUESTS API : END _____________

        private void handleLoginFailure()
        {
            // Only sets the flag on LoginHandler; this class takes no other action for the
            // failure.
            LoginHandler.Instance.loginFailed = true;
        }

        //_____________ METHODS TO UPDATE PlayerData and playerInfo Accordingly : START _____________
        private void sendErrorMessage(string errorMessage)
        {
            // If NO ERROR, set appropriate message
            if (errorMessage == null || errorMessage.Trim().Length == 0)
            {
                // Converts raw SDK text into one of four messages. Empty or null text becomes the
                // generic failure message. Any of the listed network substrings (for example
                // "connect timeout after 10s") becomes the no-internet message. Text about a
                // password change becomes the re-login message. Exactly "Login Cancelled" is kept
                // as it is, and everything else becomes the generic failure message.
                errorMessage = "Login Authentication Failed.";
            }
            else if (errorMessage.Contains("Unable to resolve host")
                  || errorMessage.Contains("ENETUNREACH")
                  || errorMessage.Contains("ERR_NAME_NOT_RESOLVED")
                  || errorMessage.Contains("connect timeout")
                  || errorMessage.Contains("ERR_INTERNET_DISCONNECTED")
                  || errorMessage.Contains("Network is unreachable"))
            {
                errorMessage = "No Internet connection available.";
            }
            else if (errorMessage.Contains("user has changed the password"))
            {
                errorMessage = "The User has changed the password.\nPlease login again.";
            }
            else if (string.Compare(errorMessage, "Login Cancelled") != 0)
            {
                errorMessage = "Login Authentication Failed.";
            }

            // To maintain the message sent as "NO INTERNET CONNECTION AVAILABLE"
            bool isNetError = errorMessage == null || errorMessage != "No Internet connection available.";

            // errorMessage is never null at this point, so the flag is true for every message
            // except the no-internet one. Logout therefore happens for all errors except network
            // errors, which keep the session so the app can work offline.
            if (isNetError)    // not needed when there is no internet to work offline
                this.logout();

            // SHOW MESSAGE TO USER
            NativeCall.Instance.showToast(errorMessage);

            // NEW DICTIONARY INIT
            userData = new Dictionary<string, object>();

            // The dictionary was just created, so this Add cannot meet a duplicate key. The
            // callback receives a dictionary whose only key is ERROR.
            try
            {
                // ADD ERROR MESSAGE TO DICTIONARY
                userData.Add(FBConstants.ERROR, errorMessage);
            }
            catch
            {
                this.handleLoginFailure();
            }

            // SEND MESSAGE TO LISTENERS
            this.sendUserData();
        }

        /// <summary>
        /// Called from login and loadUserData. With no callback registered, it only logs a warning
        /// and the flow continues.
        /// </summary>
        private void setLoginUnderProcessStatus()
        {
            if (this.iLoginCallback != null)
            {
                this.iLoginCallback.fbLoginUnderProcess();
            }
            else
            {
                CommonUtility.warningLog = CLASSNAME + " : setLoginUnderProcessStatus() : this.iLoginCallback is NULL!";
            }
        }

        /// <summary>
        /// Final delivery point for both success and error dictionaries. With no callback
        /// registered, the result is dropped and the LoginHandler failure flag is set.
        /// </summary>
        private void sendUserData()
        {
            if (this.iLoginCallback != null)
            {
                this.iLoginCallback.fbLoginComplete(userData);
            }
            else
            {
                CommonUtility.warningLog = CLASSNAME + " : sendUserData() : this.iLoginCallback is NULL!";
                this.handleLoginFailure();
            }
        }
        //_____________ METHODS TO UPDATE PlayerData and playerInfo Accordingly : END _____________

        /*_____________ FB AUTH DISPLAY TRACKING FUNCTIONS  : START  ____________*/
        private void trackingFBAuthDisplay()
        {
            TrackingData trackingData = TrackingData.Instance;

            // Scene index 2 is labelled "Signin" in tracking; every other scene uses the tracked
            // game ID.
            if (BaseController.Instance.currentSceneIndex == 2)
            {
                trackingData.setSt1("Signin");
            }
            else
            {
                trackingData.setSt1(GamePlayUtils.Instance.getTrackGameID());
            }
            trackingData.setSt3(DeviceData.Instance.deviceID);
            trackingData.setName("FBAuthDisplay");
            TrackingUtility.getInstance().trackAction(trackingData);
        }

        private void trackingFBConnectFailed()
        {
            TrackingData trackingData = TrackingData.Instance;
            trackingData.setSt3(DeviceData.Instance.deviceID);
            trackingData.setName("FBConnectFailed");
            TrackingUtility.getInstance().trackAction(trackingData);
        }
        /*_____________ FB AUTH DISPLAY TRACKING FUNCTIONS  : END  ____________*/

        public interface FacebookLoginCallback
        {
            /// <summary>
            /// May be called more than once per login attempt, once in login and again in
            /// loadUserData.
            /// </summary>
            void fbLoginUnderProcess();
            /// <summary>
            /// Receives null when the SDK initialized without a session, the /me fields plus an
            /// "apprequests" entry on success, or a dictionary holding only "error" on failure.
            /// </summary>
            void fbLoginComplete(Dictionary<string, object> userData);
        }

    }

    /// <summary>
    /// These strings serve both as Graph API field names and as keys in the dictionary passed to
    /// fbLoginComplete.
    /// </summary>
    public class FBConstants
    {
        public const string ID = "id";
        public const string EMAIL = "email";
        public const string NAME = "name";
        public const string FIRST_NAME = "first_name";
        public const string LAST_NAME = "last_name";
        public const string GENDER = "gender";
        public const string LINK = "link";
        public const string TIMEZONE = "timezone";
        public const string BUSINESS_TOKEN = "token_for_business";

        /// <summary>
        /// Built from constants at compile time, giving
        /// "/me?fields=id,email,name,first_name,last_name,gender,link,timezone,token_for_business".
        /// </summary>
        public const string FB_ME_REQUEST = "/me?fields=" + ID + "," + EMAIL + "," + NAME + "," + FIRST_NAME + "," + LAST_NAME + ","
                                            + GENDER + "," + LINK + "," + TIMEZONE + "," + BUSINESS_TOKEN;

        public const string APP_REQUESTS = "apprequests";

        public const string ERROR = "error";
    }
}
