/*
 * A settings popup that toggles auto-refill, sound and vibration, handles login and logout, opens
 * a support email and shows the about popup. Each toggle is stored with LocalStorageUtility under
 * a fixed key as 0 or 1, and 1 is written when the key does not exist yet. Awake reads sound and
 * vibration once, while OnEnable reads auto-refill again every time the popup is enabled. Click
 * handlers get the name of the button pressed, swap the visible image, store the new value and
 * send tracking events. Several actions run half a second later through Invoke by method name.
 */
using CommonLibrary;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : BasePopup {
    [SerializeField] private Image autoRefillOnImg;
    [SerializeField] private Image autoRefillOffImg;
    [SerializeField] private Image soundOnImg;
    [SerializeField] private Image soundOffImg;
    [SerializeField] private Image vibrationOnImg;
    [SerializeField] private Image vibrationOffImage;
    [SerializeField] private Text fbLoginText;
    [SerializeField] private GameObject _autoRefillContainer;

    /// <summary>
    /// These names are compared with the string the UI passes to the click handlers; receiving an
    /// "On" button name means the option is currently on and is switched off.
    /// </summary>
    private const string AUTO_REFILL_ON_BTN = "AutoRefillOnButton";
    private const string AUTO_REFILL_OFF_BTN = "AutoRefillOffButton";
    private const string SOUND_ON_BTN = "SoundOnButton";
    private const string SOUND_OFF_BTN = "SoundOffButton";
    private const string VIBRATION_ON_BTN = "VibrationOnButton";
    private const string VIBRATION_OFF_BTN = "VibrationOffButton";

    private string gameLocationForSendingMail;
    public readonly string MAILTO_ADRESS = "help@cardsupport.example";
    public readonly string UR_MAILTO_ADRESS = "help@tablesupport.example";

    /// <summary>
    /// These defaults match the 1 that is written when a key is missing, so a first run shows every
    /// option as on.
    /// </summary>
    private bool isAutoRefillOn = true;
    private bool isSoundOn = true;
    private bool isVibrateOn = true;

    private void Awake() {
        // On first run the key is created with 1 and the default stays; after that the stored
        // value is read as a bool.
        bool isSoundHasEntry = CommonLibrary.LocalStorageUtility.hasEntry("soundPrefValue");
        bool isVibrationHasEntry = CommonLibrary.LocalStorageUtility.hasEntry("vibrationPrefValue");

        if (!isSoundHasEntry) {
            CommonLibrary.LocalStorageUtility.storeLocally("soundPrefValue", 1);
        } else {
            isSoundOn = CommonLibrary.LocalStorageUtility.getBooleanValue("soundPrefValue");
        }

        if (!isVibrationHasEntry) {
            CommonLibrary.LocalStorageUtility.storeLocally("vibrationPrefValue", 1);
        } else {
            isVibrateOn = CommonLibrary.LocalStorageUtility.getBooleanValue("vibrationPrefValue");
        }

        // Exactly one image of each on/off pair is active, and that image shows the current state.
        if (isSoundOn) {
            soundOffImg.gameObject.SetActive(false);
            soundOnImg.gameObject.SetActive(true);
        } else {
            soundOffImg.gameObject.SetActive(true);
            soundOnImg.gameObject.SetActive(false);
        }

        if (isVibrateOn) {
            vibrationOffImage.gameObject.SetActive(false);
            vibrationOnImg.gameObject.SetActive(true);
        } else {
            vibrationOffImage.gameObject.SetActive(true);
            vibrationOnImg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reading the value on every enable keeps the shown auto-refill state in step with storage
    /// each time the popup appears.
    /// </summary>
    protected void OnEnable() {
        base.OnEnable();

        bool isAutoRefillHasEntry = CommonLibrary.LocalStorageUtility.hasEntry("pokerautorefill");

        if (!isAutoRefillHasEntry) {
            CommonLibrary.LocalStorageUtility.storeLocally("pokerautorefill", 1);
        } else {
            isAutoRefillOn = CommonLibrary.LocalStorageUtility.getBooleanValue("pokerautorefill");
        }

        if (isAutoRefillOn) {
            autoRefillOffImg.gameObject.SetActive(false);
            autoRefillOnImg.gameObject.SetActive(true);
        } else {
            autoRefillOffImg.gameObject.SetActive(true);
            autoRefillOnImg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The login label is chosen from the current login state each time the popup opens, and the
    /// auto-refill row's visibility is set here.
    /// </summary>
    protected override void startPopupOpen() {
        base.startPopupOpen();

        if (CommonLibrary.UserData.Instance.isFBLogin) {
            fbLoginText.text = "Logout";
        } else {
            fbLoginText.text = "SIGN IN";
        }
        showAutoRefillOption();
    }

    public void onFbBtnClick() {
        playButtonSound();
        if (CommonLibrary.UserData.Instance.isFBLogin) {
            // When logged in, a confirmation on layer2 asks about logout. Yes logs the user out,
            // sets isChangeSessionID and tracks "1"; No only tracks "0". The showing of the popup
            // is tracked right away with an empty value.
            ConfirmationPopup confirmationPopup = PrefabInstantiator.Instance.getLoadedPrefab<ConfirmationPopup>(PopupLayer.Instance.layer2, false);
            confirmationPopup.showHeader = false;
            confirmationPopup.setHeaderText = "Logout Fconnect?";
            confirmationPopup.initNormalPopup("Are you sure to logout of FConnect\naccount? Your account settings are\ntied to this account",
                   () => { GamePlayUtils.playButtonClickSound(); LoginHandler.Instance.logoutUser(null, true); GameData.Instance.isChangeSessionID = true; trackAccountSwitchPopup("facebook", "AccountSwitched", "1"); }, //confirm
                   () => { GamePlayUtils.playButtonClickSound(); trackAccountSwitchPopup("facebook", "AccountSwitched", "0"); }, //Cancel
                   null, "Yes", "No");
            trackAccountSwitchPopup("facebook", "AccountSwitchPopup", string.Empty);
        } else {
            trackingSignInClicked();
            ConfirmationPopup confirmationPopup = PrefabInstantiator.Instance.getLoadedPrefab<ConfirmationPopup>(PopupLayer.Instance.layer2, false);
            confirmationPopup.showHeader = false;
            confirmationPopup.setHeaderText = "Login using Fconnect?";
            confirmationPopup.initNormalPopup("Login using Fconnect? your current \nbalance will be saved only if its a\nfresh FB account",
                   () => {
                       GamePlayUtils.playButtonClickSound();
                       // fbLogin runs 0.5 s later by name through Invoke, so the string must match
                       // the private method below.
                       Invoke("fbLogin", 0.5f);
                       trackAccountSwitchPopup("Guest", "AccountSwitched", "1");
                       GameData.Instance.isChangeSessionID = true;
                   }, //confirm
                   () => { GamePlayUtils.playButtonClickSound(); trackAccountSwitchPopup("Guest", "AccountSwitched", "0"); }, //Cancel
                   null, "Yes", "No");

            trackAccountSwitchPopup("Guest", "AccountSwitchPopup", string.Empty);
        }
    }

    /// <summary>
    /// St1 is always "AccountSwitch", St2 is the account kind, St3 is the tracking game id, the
    /// name is the event, and the value is "1", "0" or empty.
    /// </summary>
    private void trackAccountSwitchPopup(string accName, string switchType, string accType) {
        TrackingData trackData = TrackingData.Instance;

        trackData.setSt1("AccountSwitch");
        trackData.setSt2(accName);
        string gameName = GamePlayUtils.Instance.getTrackGameID();

        trackData.setSt3(gameName);
        trackData.setName(switchType);
        trackData.setValue(accType);
        TrackingUtility.getInstance().trackAction(trackData);
    }

    private void fbLogin() {
        LoginHandler.Instance.fbLogin();
    }
    /// <summary>
    /// The popup is hidden first, and the email opens 0.5 s later through sendEmailClick, which is
    /// invoked by name.
    /// </summary>
    public void onSupportBtnClick() {
        playButtonSound();
        hidePopup();
        Invoke("sendEmailClick", 0.5f);
        trackDataSetting("Support");
    }

    private void sendEmailClick() {
        sendEmail();
    }

    public void onAboutBtnClick() {
        hidePopup();
        playButtonSound();
        trackDataSetting("AboutClicked");
        ParentController.Instance.showAboutUsPopup(true);
    }

    /// <summary>
    /// Sends a close event with fixed tracking fields, then hides the popup.
    /// </summary>
    public void onCloseBtnclick() {
        playButtonSound();

        TrackingData trackData = TrackingData.Instance;

        trackData.setSt1("Lobby");
        trackData.setSt2("Click");
        trackData.setSt3("1000");
        trackData.setName("SettingsClose");
        trackData.setValue(string.Empty + 459999);
        TrackingUtility.getInstance().trackAction(trackData);

        hidePopup();
    }

    /// <summary>
    /// trackVal is both the stored value (0 for off, 1 for on) and the tracked value. The poker
    /// controller is updated and sent the setting only when an instance exists; otherwise only
    /// storage changes.
    /// </summary>
    public void onAutoRefillBtnClick(string btnName) {
        int trackVal = 0;
        if (btnName == AUTO_REFILL_ON_BTN) {
            autoRefillOnImg.gameObject.SetActive(false);
            autoRefillOffImg.gameObject.SetActive(true);
            trackVal = 0;
            if (PokerGameController.Instance != null) {
                PokerGameController.Instance.ToggleAutoRefillOption(false);
            }
            CommonLibrary.LocalStorageUtility.storeLocally("pokerautorefill", trackVal);
        } else {
            autoRefillOnImg.gameObject.SetActive(true);
            autoRefillOffImg.gameObject.SetActive(false);
            trackVal = 1;
            if (PokerGameController.Instance != null) {
                PokerGameController.Instance.ToggleAutoRefillOption(true);
            }
            CommonLibrary.LocalStorageUtility.storeLocally("pokerautorefill", trackVal);
        }

        if (PokerGameController.Instance != null) {
            PokerGameController.Instance.sendAutoRefill();
        }

        playButtonSound();

        TrackingData trackData = TrackingData.Instance;

        trackData.setSt1("Lobby");
        trackData.setSt2("Click");
        trackData.setSt3("1000");
        trackData.setName("AutoRefillBtnClick");
        trackData.setValue(string.Empty + trackVal);
        TrackingUtility.getInstance().trackAction(trackData);
    }

    /// <summary>
    /// Turning sound off also calls stopSound(1); turning it on only stores 1.
    /// </summary>
    public void onSoundBtnClick(string btnName) {
        int trackVal = 0;
        if (btnName == SOUND_ON_BTN) {
            soundOnImg.gameObject.SetActive(false);
            soundOffImg.gameObject.SetActive(true);
            trackVal = 0;
            CommonLibrary.LocalStorageUtility.storeLocally("soundPrefValue", 0);
            AudioPlayer.instance.stopSound(1);
        } else {
            soundOnImg.gameObject.SetActive(true);
            soundOffImg.gameObject.SetActive(false);

            CommonLibrary.LocalStorageUtility.storeLocally("soundPrefValue", 1);
            trackVal = 1;
        }
        // Each click sends two events: SettingsOptionChanged with the option name, then the
        // button-click event.
        trackingSoundVibration("sound", trackVal.ToString());

        playButtonSound();

        TrackingData trackData = TrackingData.Instance;

        trackData.setSt1("Lobby");
        trackData.setSt2("Click");
        trackData.setSt3("1000");
        trackData.setName("SoundBtnClck");
        trackData.setValue(string.Empty + trackVal);
        TrackingUtility.getInstance().trackAction(trackData);
    }

    /// <summary>
    /// Works like the sound toggle, but stores the value under the vibration key and stops no
    /// audio.
    /// </summary>
    public void onVibrationClick(string btnName) {
        int trackVal = 0;
        if (btnName == VIBRATION_ON_BTN) {
            vibrationOnImg.gameObject.SetActive(false);
            vibrationOffImage.gameObject.SetActive(true);
            trackVal = 0;

            CommonLibrary.LocalStorageUtility.storeLocally("vibrationPrefValue", 0);
        } else {
            vibrationOnImg.gameObject.SetActive(true);
            vibrationOffImage.gameObject.SetActive(false);
            trackVal = 1;
            CommonLibrary.LocalStorageUtility.storeLocally("vibrationPrefValue", 1);
        }
        trackingSoundVibration("Vibration", trackVal.ToString());

        playButtonSound();

        TrackingData trackData = TrackingData.Instance;

        trackData.setSt1("Lobby");
        trackData.setSt2("Click");
        trackData.setSt3("1000");
        trackData.setName("SoundBtnClck");
        trackData.setValue(string.Empty + trackVal);
        TrackingUtility.getInstance().trackAction(trackData);
    }

    /// <summary>
    /// The subject is made of a product label, a game location taken from the current scene index,
    /// the session id, the player id and a tier suffix. Scenes that match no pair fall through to a
    /// default location label.
    /// </summary>
    private void sendEmail() {
        if (BaseController.Instance.currentSceneIndex == GameConstants.UTP_GAME_SCENE || BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE) {
            gameLocationForSendingMail = "TeenPatti";
        } else if (BaseController.Instance.currentSceneIndex == GameConstants.UR_GAME_SCENE || BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE) {
            gameLocationForSendingMail = "Rummy";
        } else if (BaseController.Instance.currentSceneIndex == GameConstants.POKER_GAME_SCENE || BaseController.Instance.currentSceneIndex == GameConstants.POKER_LOBBY_SCENE) {
            gameLocationForSendingMail = "Poker";
        } else {
            gameLocationForSendingMail = "UCC";
        }

        // A paid user gets the "PYSR" suffix, and an active vipdeal feature replaces it with "VIP"
        // because that check runs second.
        string isVIPTable = string.Empty;
        CommonMessage.UserIDResponse userIDResponse = GameData.Instance.getSocketMessage<CommonMessage.UserIDResponse>();
        if (userIDResponse != null && userIDResponse.isPaidUser) {
            isVIPTable = "PYSR";
        }
        CommonMessage.ABFeatures abFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
        if (abFeatures != null && abFeatures.vipdeal) {
            isVIPTable = "VIP";
        }

        // The application identifier picks both the product label here and, below, which of the
        // two recipient addresses is used.
        string platform = "Ultimate Card Club";
        if (Application.identifier.Equals("com.evsanor.ultimaterummy.playstore") || Application.identifier.Equals("com.evsanor.ultimaterummy.ios")) {
            platform = "Ultimate Rummy";
        }
        string mailsubject = MyEscapeURL
            (platform + " Support (" + gameLocationForSendingMail + ") - ID: " + GameData.Instance.sessionId + "/" + CommonLibrary.UserData.Instance.playerID + isVIPTable);

        if (Application.identifier.Equals("com.evsanor.ultimaterummy.playstore") || Application.identifier.Equals("com.evsanor.ultimaterummy.ios")) {
            Application.OpenURL("mailto:" + UR_MAILTO_ADRESS + "?subject=" + mailsubject);
        } else {
            Application.OpenURL("mailto:" + MAILTO_ADRESS + "?subject=" + mailsubject);
        }
    }

    /// <summary>
    /// EscapeURL turns spaces into '+', which a mailto subject would show as-is; replacing them
    /// gives %20, so "a b" becomes "a%20b".
    /// </summary>
    private string MyEscapeURL(string url) {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    private void playButtonSound() {
        GamePlayUtils.playButtonClickSound();
    }

    private void showAutoRefillOption() {
        // The auto-refill option is shown only while the current game id is the poker game id.
        if (GameData.Instance.gameId == GameConstants.POKER_GAME_ID) {
            _autoRefillContainer.SetActive(true);
        } else {
            _autoRefillContainer.SetActive(false);
        }
    }

    /// <summary>
    /// Sets St1, St3 and the name only; the value passed in becomes the event name.
    /// </summary>
    private void trackDataSetting(string trackType) {
        TrackingData trackData = TrackingData.Instance;

        trackData.setSt1("Settings");
        trackData.setSt3(string.Empty + GamePlayUtils.Instance.getTrackGameID());
        trackData.setName(string.Empty + trackType);
        TrackingUtility.getInstance().trackAction(trackData);
    }

    /// <summary>
    /// Sets St2 to the option name and the value to its new state; St1 is not set here.
    /// </summary>
    private void trackingSoundVibration(string st1, string st2) {
        TrackingData trackData = TrackingData.Instance;

        trackData.setSt2(string.Empty + st1);
        trackData.setSt3(string.Empty + GamePlayUtils.Instance.getTrackGameID());
        trackData.setName("SettingsOptionChanged");
        trackData.setValue(st2);
        TrackingUtility.getInstance().trackAction(trackData);
    }

    /// <summary>
    /// St1 is set to empty explicitly, and St2 marks the settings screen as the source of the
    /// sign-in click.
    /// </summary>
    private void trackingSignInClicked() {
        TrackingData trackData = TrackingData.Instance;

        trackData.setSt1(string.Empty);
        trackData.setSt2("Setting");
        string gameName = GamePlayUtils.Instance.getTrackGameID();
        trackData.setSt3(gameName);
        trackData.setName("ClickedFconnect");
        trackData.setValue(string.Empty);
        TrackingUtility.getInstance().trackAction(trackData);
    }
}
