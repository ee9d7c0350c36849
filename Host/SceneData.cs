// What the scenes and prefabs would hold that code can't see: which method each button calls
// (its persistent listener) and the sizes of the serialized arrays the code indexes. One part per
// area of the client (SceneData.*.cs).
using UnityEngine;

static partial class SceneData
{
    public static void Apply()
    {
        Login(); Lobby(); Store(); TeenPatti(); Poker(); Rummy(); TwentyNine(); Across(); Bonus();
    }

    static partial void Lobby();
    static partial void Store();
    static partial void TeenPatti();
    static partial void Poker();
    static partial void Rummy();
    static partial void TwentyNine();
    static partial void Across();
    static partial void Bonus();

    static void Login()
    {
        // Sign-in (scene 2)
        Engine.SetListener(typeof(SigninController), "guestLoginBtn", "clickOnGuestButton");
        Engine.SetListener(typeof(SigninController), "facebookLoginBtn", "clickOnFaceBookButton");
        Engine.SetHidden(typeof(SigninController), "multiplelogin"); // shown after a multiple-login kick
        // Facebook sign-in or logout: the settings button, the lobby's sign-in group, the confirmation
        Engine.SetListener(typeof(SettingsScript), "fbButton", "onFbBtnClick");
        Engine.SetListener(typeof(FBSigninGrp), "fbButton", "fbLoginClick");
        Engine.SetChild(typeof(LobbyParentController), "fSignGrp", typeof(FBSigninGrp)); // each lobby's group (its fBSigninGrp)
        Engine.SetListener(typeof(ConfirmationPopup), "btnYes", "onYesButtonClick");
        Engine.SetListener(typeof(ConfirmationPopup), "btnNo", "onNoButtonClick");
        // Notices: the information popup's Okay (download failed, booted out, permissions), the custom message and
        // login failure popup's buttons, the update (its label is its button), maintenance, the limited-Facebook popup
        Engine.SetListener(typeof(InformationPopup), "btnOkay", "onOkayButtonClick");
        foreach (var (button, method) in new[] { ("okBtn", "onOkBtnClick"), ("supprtBtn", "onSupportBtnClick"), ("playstoreBtn", "onPlaystoreBtnClick"), ("continueBtn", "onContinueBtnClick") })
            Engine.SetListener(typeof(CustomMessagePopupScript), button, method);
        Engine.SetListener(typeof(MandatoryUpdate), "btnText", "OnUpdate");
        Engine.SetListener(typeof(MaintanancePopup), "okayButton", "OkayBtnClicked");
        Engine.SetListener(typeof(NfbloginScript), "okButton", "okbuttonclicked");
        // Connection lost: the reconnect popup's buttons
        foreach (var (button, method) in new[] { ("settingsButton", "settingsClicked"), ("retryButton", "tryAgainClicked"), ("cancelButton", "cancelClicked") })
            Engine.SetListener(typeof(DisconnectionPopup), button, method);
        // Main lobby (scene 3): one sprite per play-button name, the video-ad chips
        Engine.SetArraySize(typeof(LobbySprites), "playNowButtons", 12);
        Engine.SetArraySize(typeof(VideoAdLobbyButton), "chipArray", 2);
    }
}
