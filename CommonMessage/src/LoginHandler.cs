/*
 * Handles sign-in for the card game through a singleton that records the outcome in flags and
 * finishes the work later from Update. Facebook login is used on Android and iPhone, and guest
 * login on every other platform. Both login paths fill UserData and set processSignIn. The remote
 * config callbacks set processLoginFlow. Update acts on either flag only after GameLoader reports
 * that the common assets are loaded. It then shows a failure popup if needed and calls
 * postLoginProcess, which either switches to the sign-in scene or starts the server login through
 * LoginFlowUtil.
 */
using System;
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using static CommonLibrary.FacebookConnection;

/// <summary>
/// Singleton that receives the Facebook login callback. Its flags are written by callbacks and read
/// in Update, so a login result is only acted on in a later Update call.
/// </summary>
public sealed class LoginHandler : FacebookLoginCallback {
    private static readonly LoginHandler instance = new LoginHandler();
    /// <summary>
    /// Set once in the private constructor to the runtime type name, and used as the prefix of the
    /// logged-in user log line in postLoginProcess.
    /// </summary>
    private readonly string CLASSNAME;
    /// <summary>
    /// One-shot guard. It starts true, and Update clears it the first time the common assets are
    /// loaded, so loadConfigJsonData runs only once.
    /// </summary>
    private bool loadAssetComplete = true;

    /// <summary>
    /// Becomes true only after postLoginProcess has switched to the sign-in scene. Update ignores
    /// processSignIn until then.
    /// </summary>
    private bool isSignInScreen;
    /// <summary>
    /// Set by proceedToLoginScreen from the config and popup callbacks, and consumed by Update.
    /// </summary>
    private bool processLoginFlow;
    /// <summary>
    /// Set when a Facebook or guest login result arrives, and consumed by Update only while
    /// isSignInScreen is true.
    /// </summary>
    private bool processSignIn = false;
    private bool _loginComplete;
    /// <summary>
    /// Set on a Facebook error result. Update turns it into a failure popup, but only while the
    /// device reports internet reachability.
    /// </summary>
    public bool loginFailed = false;
    /// <summary>
    /// The last Facebook id stored. It starts at 0, so the first successful login does not
    /// regenerate the session id unless GameData.isChangeSessionID is set.
    /// </summary>
    private long prevFBId = 0;
    private bool customMessagePopupOpen = false;
    private CustomMessagePopupScript customMessagepopup;
    private const string FAILTYPE_FB = "FaceBookFailureType";
    private const string FAILTYPE_SOCKET = "SocketFailureType";
    private CustomMessagePopupScript loginFailMessagePopup;

    private LoginHandler() {
        CLASSNAME = GetType().Name;
    }

    public bool IsLoginComplete {
        get { return _loginComplete; }
        set { }
    }

    public static LoginHandler Instance {
        get { return instance; }
    }

    /// <summary>
    /// Android and iPhone request the "public_profile,email" permissions and get their result
    /// through fbLoginComplete. Every other platform goes straight to guest login.
    /// </summary>
    public void fbLogin() {
        _loginComplete = false;
        if (Application.platform == RuntimePlatform.Android) {
            CommonUtility.debugLog = "Logging in with FB";
            FacebookConnection.Instance.login(this, "public_profile,email");
        } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            CommonUtility.debugLog = "Logging in with FB";
            FacebookConnection.Instance.login(this, "public_profile,email");
        } else {
            CommonUtility.debugLog = "Logging in with Guest";
            guestLogin();
        }
    }

    /// <summary>
    /// When fbLogout is true, the lobby request and the Facebook logout run before the user data is
    /// cleared. postLoginProcess then chooses the next scene from the cleared state and passes
    /// logoutData on to the scene switch.
    /// </summary>
    public void logoutUser(Dictionary<string, object> logoutData = null, bool fbLogout = true) {
        _loginComplete = false;
        if (fbLogout) {
            sendToLobbyRequest();
            FacebookConnection.Instance.logout();
        }
        UserData.Instance.clearData();
        postLoginProcess(logoutData);
    }

    /// <summary>
    /// On Android the native layer is asked to log in as a guest. On other platforms
    /// guestLoginCallback is called at once with a fixed email and the locale "EN_IN".
    /// </summary>
    public void guestLogin() {
        _loginComplete = false;
        if (Application.platform == RuntimePlatform.Android) {
            NativeCall.Instance.loginAsGuest();
        } else {
            guestLoginCallback("demo.tester@cardgame.example", "EN_IN");
        }
    }

    /// <summary>
    /// Logs out of Facebook and clears any earlier user before filling guest data. An empty or null
    /// email gets a fallback email and a random Guest_ name. Otherwise the first name is the text
    /// before the first '@'. Channel 1 marks a guest login, and setting processSignIn hands the
    /// rest of the work to Update.
    /// </summary>
    public void guestLoginCallback(string email, string locale) {
        FacebookConnection.Instance.logout();
        UserData userData = UserData.Instance;
        userData.clearData();

        if (string.IsNullOrEmpty(email)) {
            userData.email = "guestlogin@cardgame.example";
            userData.firstName = getTempName();
        } else {
            userData.email = email;
            userData.firstName = email.Split('@')[0];
        }
        userData.locale = locale;
        userData.loginChannel = 1;
        processSignIn = _loginComplete = true;
    }

    /// <summary>
    /// Random.Next(0, 100) excludes the upper bound, so names range from Guest_0 to Guest_99.
    /// </summary>
    private string getTempName() {
        string tempName = string.Empty;
        var rand = new System.Random();
        tempName = "Guest_" + rand.Next(0, 100);
        return tempName;
    }

    public void fbLoginUnderProcess() {
    }

    private void handleLoginFailure() {
        PopupLayer.Instance.enableBusyCursor = false;
        Instance.showLoginFailMessagePopup(FAILTYPE_FB);
    }

    /// <summary>
    /// A null userData skips every branch but still sets processSignIn and _loginComplete, so
    /// Update runs postLoginProcess anyway.
    /// </summary>
    public void fbLoginComplete(Dictionary<string, object> userData) {
        if (userData != null) {
            // Error path: a toast is shown and loginFailed is set, and UserData is left as it was.
            if (userData.ContainsKey("error")) {
                BaseController.Instance.showToast(userData["error"] + "");
                if (BaseController.Instance.currentSceneIndex != GameConstants.SPLASH_SCENE) {
                    // Off the splash scene, either that exact error text or an unreachable network
                    // causes a socket reconnect and sets the stored Facebook id to 10000.
                    if (userData["error"].ToString().Equals("No Internet connection available.") || Application.internetReachability == NetworkReachability.NotReachable) {
                        MessageHandler.Instance.disconnectAndReconnectSocket();
                        CommonLibrary.UserData.Instance.appScopedFbUserID = 10000;
                    }
                }
                loginFailed = true;

            } else {
                object email;
                // TryGetValue leaves email null when the key is absent. The later email + "" then
                // stores an empty string.
                userData.TryGetValue("email", out email);
                loginFailed = false;
                sendToLobbyRequest();

                UserData loggedInUserData = UserData.Instance;
                // The previous user's fields are cleared, so any field missing from this result
                // stays at its cleared value.
                loggedInUserData.clearData();
                loggedInUserData.playerID = -1;
                if (userData.ContainsKey("id")) {
                    loggedInUserData.appScopedFbUserID = Convert.ToInt64(userData["id"]);
                    // The session id is regenerated when the previous stored id is above 10000 or
                    // a session change is pending. The pending flag is reset first so it triggers
                    // only once.
                    if (prevFBId > 10000 || GameData.Instance.isChangeSessionID) {
                        GameData.Instance.isChangeSessionID = false;
                        LoginFlowUtil.Instance.generateNewSessionID();
                    }
                    prevFBId = loggedInUserData.appScopedFbUserID;
                }
                // Channel 2 marks a Facebook login on Android, and channel 4 marks one on any
                // other platform.
                loggedInUserData.loginChannel = (Application.platform == RuntimePlatform.Android) ? 2 : 4;
                loggedInUserData.email = email + "";
                if (userData.ContainsKey("first_name")) {
                    loggedInUserData.firstName = userData["first_name"] + "";
                }
                if (userData.ContainsKey("last_name")) {
                    loggedInUserData.lastName = userData["last_name"] + "";
                }
                if (userData.ContainsKey("gender")) {
                    loggedInUserData.gender = userData["gender"] + "";
                }
                if (userData.ContainsKey("link")) {
                    loggedInUserData.link = userData["link"] + "";
                }
                if (userData.ContainsKey("timezone")) {
                    loggedInUserData.timezone = Convert.ToDouble(userData["timezone"]);
                }
                if (userData.ContainsKey("apprequests")) {
                    // The value must already be a List<long> for this cast to succeed.
                    loggedInUserData.requestedUsers = (List<long>)userData["apprequests"];
                }
                if (userData.ContainsKey("token_for_business")) {
                    loggedInUserData.fbBusinessToken = userData["token_for_business"] + "";
                }
            }
        }
        processSignIn = _loginComplete = true;
    }

    /// <summary>
    /// Polled repeatedly. Both branches require GameLoader to exist and to report the common assets
    /// as loaded. Because of the else-if, processLoginFlow wins when both flags are set, and
    /// processSignIn waits for a later call.
    /// </summary>
    public void Update() {
        if (loadAssetComplete && GameLoader.Instance != null && GameLoader.Instance.HasCommonAssetsLoaded) {
            loadAssetComplete = false;
            loadConfigJsonData();
        }

        if ((processLoginFlow && GameLoader.Instance != null && GameLoader.Instance.HasCommonAssetsLoaded)) {
            processLoginFlow = false;
            // When the network is unreachable, loginFailed stays set and no popup is shown.
            // postLoginProcess still runs.
            if (loginFailed && Application.internetReachability != NetworkReachability.NotReachable) {
                loginFailed = false;
                handleLoginFailure();
            }
            postLoginProcess();
        } else if (isSignInScreen && processSignIn && GameLoader.Instance != null && GameLoader.Instance.HasCommonAssetsLoaded) {
            processSignIn = false;
            if (loginFailed && Application.internetReachability != NetworkReachability.NotReachable) {
                loginFailed = false;
                handleLoginFailure();
            }
            postLoginProcess();
        }
    }

    /// <summary>
    /// A Facebook user on the splash scene first records a ServerConnectStart tracking event. If
    /// the user is not logged in, the game moves to the sign-in scene and marks isSignInScreen,
    /// which allows processSignIn to be handled. A logged-in user starts the server login only for
    /// a Facebook login or from the sign-in or splash scene. In any other scene nothing more
    /// happens.
    /// </summary>
    public void postLoginProcess(Dictionary<string, object> data = null) {
        if (CommonLibrary.UserData.Instance.isFBLogin && BaseController.Instance.currentSceneIndex == GameConstants.SPLASH_SCENE) {
            TrackingData trackingData = TrackingData.Instance;
            trackingData.setSt1("Loading");
            trackingData.setSt2("" + CommonLibrary.UserData.Instance.appScopedFbUserID);
            trackingData.setSt3("" + CommonLibrary.DeviceData.Instance.deviceID);
            trackingData.setName("ServerConnectStart");
            TrackingUtility.getInstance().trackAction(trackingData);
        }
        if (!CommonLibrary.UserData.Instance.isLoggedIn) {
            BaseController.SwitchScene(GameConstants.SIGNIN_SCENE, data);
            isSignInScreen = true;
        } else if (CommonLibrary.UserData.Instance.isFBLogin || BaseController.Instance.currentSceneIndex == GameConstants.SIGNIN_SCENE || BaseController.Instance.currentSceneIndex == GameConstants.SPLASH_SCENE) {
            ParentController.showLog(instance.CLASSNAME + " : LoggedInUserData = " + CommonLibrary.UserData.Instance.toString());
            LoginFlowUtil.Instance.startLogin();
        }
    }

    /// <summary>
    /// Hides whichever of the two popups has been created. Either field can still be null if its
    /// popup was never shown.
    /// </summary>
    public void closeFailurePopup() {
        if (customMessagepopup != null)
            customMessagepopup.hidePopup();
        if (loginFailMessagePopup != null) {
            loginFailMessagePopup.hidePopup();
        }
    }
    /// <summary>
    /// Starts the remote config load. Its outcome comes back through JsonLoadedCallBack.
    /// </summary>
    public void loadConfigJsonData() {
        Debug.Log("Version Code ==== " + GameData.Instance.bundleVersionCode);
        LoadJsonFromURL.Instance.loadJson(new JsonLoadedCallBack());
    }

    /// <summary>
    /// The data argument is not used. Only the flag is set, and Update performs the actual
    /// transition later.
    /// </summary>
    private static void proceedToLoginScreen(Dictionary<string, object> data = null) {
        instance.processLoginFlow = true;
    }
    

    /// <summary>
    /// JsonLoaded only logs. A failed load or an explicit proceed request moves the flow on, and
    /// ShowCustomMsgPopup shows the pre-login message instead.
    /// </summary>
    public class JsonLoadedCallBack : LoadJsonFromURL.JsonLoadedCallBackInterface {
        public void JsonLoaded() {
            Debug.Log("screenLoaded : jsonLoaded : jsonObject = ");
        }

        public void JsonLoadFailed(Dictionary<string, object> data = null) {
            Debug.Log("screenLoaded : jsonLoadFailed");
            proceedToLoginScreen(data);
        }

        public void ProceedToLoginScrn(Dictionary<string, object> data = null) {
            Debug.Log("screenLoaded : proceedToLoginScrn");
            proceedToLoginScreen(data);
        }

        public void ShowCustomMsgPopup() {
            Debug.Log("screenLoaded : showCustomMsgPopup : configDataObj = ");
            Instance.showCustomMessagePopup();
        }
    }

    /// <summary>
    /// Shows the pre-login message popup. Its OK button continues the login flow through
    /// CustomMsgPopupCallBack.
    /// </summary>
    public void showCustomMessagePopup() {
        customMessagepopup = PrefabInstantiator.Instance.getLoadedPrefab<CustomMessagePopupScript>(PopupLayer.Instance.layer1);
        customMessagepopup.setData(new CustomMsgPopupCallBack(), CustomMessagePopupScript.TYPE_CUSTOM_MESSAGE);
        customMessagepopup.showPopup();
        trackUserSeesPreLoginPopup();
    }

    /// <summary>
    /// Shows the login failure popup. The type is compared case-insensitively, and only the
    /// Facebook type sends a tracking event.
    /// </summary>
    public void showLoginFailMessagePopup(string failureType) {
        loginFailMessagePopup = PrefabInstantiator.Instance.getLoadedPrefab<CustomMessagePopupScript>(PopupLayer.Instance.layer1);
        loginFailMessagePopup.setData(new LoginFailurePopupCallBack(), CustomMessagePopupScript.TYPE_LOGIN_FAILURE);
        loginFailMessagePopup.showPopup();
        if (failureType.Equals(FAILTYPE_FB, StringComparison.OrdinalIgnoreCase)) {
            trackUserUnableToFBLoginPopup();
        } else if (failureType.Equals(FAILTYPE_SOCKET, StringComparison.OrdinalIgnoreCase)) {
        }
    }


    /// <summary>
    /// Uses the login-failure (Lf_) message fields. Each field stays an empty string when no
    /// CustomMessageDetails is available.
    /// </summary>
    private void trackUserUnableToFBLoginPopup() {
        string imgUrl = string.Empty;
        string actionButn = string.Empty;
        string redirectionUrl = string.Empty;
        CustomMessageDetails customDetails = GamePlayUtils.Instance.CustomMessageDetails;
        if (customDetails != null) {
            imgUrl = customDetails.Lf_msg_img_url;
            actionButn = customDetails.Lf_button_action;
            redirectionUrl = customDetails.Lf_redirect_url;
        }

        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1(imgUrl);
        trackingData.setSt2(actionButn);
        trackingData.setSt3(redirectionUrl);
        trackingData.setName("UserUnableToFBLoginPopup");
        TrackingUtility.getInstance().trackData(trackingData, TrackingUtility.LOGIN_FAIL_PATH);
    }

    /// <summary>
    /// Same event shape as the failure tracking, but filled from the regular pre-login message
    /// fields and sent under a different event name.
    /// </summary>
    private static void trackUserSeesPreLoginPopup() {
        string imgUrl = string.Empty;
        string actionButn = string.Empty;
        string redirectionUrl = string.Empty;
        CustomMessageDetails customDetails = GamePlayUtils.Instance.CustomMessageDetails;
        if (customDetails != null) {
            imgUrl = customDetails.Msg_img_url;
            actionButn = customDetails.Button_action;
            redirectionUrl = customDetails.Redirect_url;
        }

        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1(imgUrl);
        trackingData.setSt2(actionButn);
        trackingData.setSt3(redirectionUrl);
        trackingData.setName("UserSeesPreLoginPopup");
        TrackingUtility.getInstance().trackData(trackingData, TrackingUtility.LOGIN_FAIL_PATH);
    }

    /// <summary>
    /// Only the OK button moves the login flow on, by setting processLoginFlow. The other buttons
    /// just log.
    /// </summary>
    public class CustomMsgPopupCallBack : CustomMessagePopupScript.CustomMsgPopupCallBackInterface {
        public void onOkButClick() {
            showLog("showCustomMessagePopup : onOkButClick");
            proceedToLoginScreen();
        }

        public void onSupportButClick() {
            showLog("showCustomMessagePopup : onSupportButClick");
        }

        public void onPlaystoreButClick() {
            showLog("showCustomMessagePopup : onPlaystoreButClick");
        }

        public void onLinkButClick() {
            showLog("showCustomMessagePopup : onLinkButClick");
        }
    }

    /// <summary>
    /// Every button only logs, so closing the failure popup does not restart login by itself.
    /// </summary>
    public class LoginFailurePopupCallBack : CustomMessagePopupScript.CustomMsgPopupCallBackInterface {
        public void onOkButClick() {
            showLog("LoginFailurePopup : onOkButClick");
        }

        public void onSupportButClick() {
            showLog("LoginFailurePopup : onSupportButClick");
        }

        public void onPlaystoreButClick() {
            showLog("LoginFailurePopup : onPlaystoreButClick");
        }

        public void onLinkButClick() {
            showLog("LoginFailurePopup : onLinkButClick");
        }
    }

    private static void showLog(string str) {
        Debug.Log(str);
    }

    /// <summary>
    /// Does nothing unless the current parent controller is a GameParentController.
    /// </summary>
    private void sendToLobbyRequest() {
        if (ParentController.Instance is GameParentController) {
            GameParentController.Instance.sendToLobbyRequest(true);
        }
    }
}
