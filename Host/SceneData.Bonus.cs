// Scene and prefab data of what sits around the lobby games: header buttons, popups' close
// button, settings, about, rate us, bonuses, mobile verification, the jackpot banner. Buttons no
// field points at get the names the code passes on, or plain ones.
using UnityEngine;
static partial class SceneData
{
    static partial void Bonus()
    {
        Engine.SetListener(typeof(PopupPrefab), "closeButton", "clickedCloseButton"); // every popup's close button
        Engine.SetListener(typeof(PopupPrefab), "greyBG", "clickedOutside");          // and the dimmed backdrop around it
        Engine.SetListener(typeof(LobbyHeader), "settingsButton", "onSettingsBtnClick");
        Engine.SetListener(typeof(LobbyHeader), "infoButton", "onInfoBtnClick");
        Engine.SetListener(typeof(LobbyHeader), "rateUsButton", "onRateUsBtnClick");
        foreach (string b in new[] { "SoundOnButton", "SoundOffButton" }) Engine.SetListener(typeof(SettingsScript), b, "onSoundBtnClick", b);
        foreach (string b in new[] { "VibrationOnButton", "VibrationOffButton" }) Engine.SetListener(typeof(SettingsScript), b, "onVibrationClick", b);
        foreach (string b in new[] { "AutoRefillOnButton", "AutoRefillOffButton" }) Engine.SetListener(typeof(SettingsScript), b, "onAutoRefillBtnClick", b);
        Engine.SetListener(typeof(SettingsScript), "aboutButton", "onAboutBtnClick");
        Engine.SetListener(typeof(SettingsScript), "supportButton", "onSupportBtnClick");
        Engine.SetListener(typeof(SettingsScript), "closeBtn", "onCloseBtnclick");
        Engine.SetListener(typeof(AboutScript), "termsButton", "onServiceBtnclick");
        Engine.SetListener(typeof(AboutScript), "privacyButton", "onPolicyClick");
        // Mega bonus tag on a Play button: normal, alert and collect animations.
        Engine.SetArraySize(typeof(MegaBonusTag), "controller", 3);
        Engine.SetListener(typeof(MegaBonusTag), "bottomTagBtn", "onMegaBonusClick");
        Engine.SetListener(typeof(MegaBonusGotBonus), "okButton", "OnOkClicked");
        Engine.SetListener(typeof(MegaBonusPopUp), "btnText", "OnBtnClicked"); // its label, "Okay" or "Play Now", is its button
        // The bonus window's OK, and its chip particles: one per game id, 0 the main lobby to 5 Twenty-Nine.
        Engine.SetListener(typeof(BonusWindow), "okButton", "onOkClicked");
        Engine.SetArraySize(typeof(BonusWindow), "particlesystem", 6);
        // Mobile verification: the number and OTP popups come from the prefab list when asked for.
        Engine.SetEmpty(typeof(ParentController), "otpPopup");
        Engine.SetListener(typeof(NumberFetchingPopupScript), "sendOtpButton", "sendButtonClick");
        Engine.SetListener(typeof(OtpPopup), "verifyButton", "verifyButtonClick");
        Engine.SetListener(typeof(OtpPopup), "resendButton", "resendButtonClick");
        // Returning bonus: a week of day tiles, each with its day's chip stack.
        Engine.SetArraySize(typeof(ReturningBonusPopup), "dayItems", 7);
        Engine.SetArraySize(typeof(ReturningBonusDayItem), "chipStacks", 7);
        Engine.SetListener(typeof(ReturningBonusPopup), "collectBtn", "onCollectedBtnClicked");
        Engine.SetListener(typeof(ReturningBonusPopup), "okButton", "onOkButtonClick");
        Engine.SetChild(typeof(PlayButton), "jackpotAnimGO", typeof(NLJackpotAnim)); // the No Limit button's jackpot banner
        Engine.SetListener(typeof(AdhocIconScript), "go", "showAdhocZoomPopup"); // the ad-hoc notice's icon opens it again
        // Rate us: five star rows (the code lights row count - stars) and a submit button.
        Engine.SetArraySize(typeof(RateUsScript), "yellowStarRows", 5);
        for (int i = 1; i <= 5; i++) Engine.SetListener(typeof(RateUsScript), "star" + i, "rowButtonClicked", i);
        Engine.SetListener(typeof(RateUsScript), "submitButton", "onSubmitBtnClick");
    }
}
