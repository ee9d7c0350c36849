// Scene and prefab data of the Teen Patti table (scene 5).
using UnityEngine;

static partial class SceneData
{
    static partial void TeenPatti()
    {
        Engine.SetEmpty(typeof(ChipsFlying), "pvCurrentPlayer"); // a Poker seat, set while chips fly there
        Engine.SetEmpty(typeof(NoLimitBonusBtn), "tpontroller"); // the table controller sets itself there
        // the table's parts come from prefabs in instantiatePrefabs; the scene leaves these empty
        foreach (string f in new[] { "noLimitBonusBtn", "sideshowScript", "showTextGrp", "jackpotScript", "tablepot",
            "teenpattiPlayerViews", "cardDealing", "forceTokensDisplay", "chipsFlying" })
            Engine.SetEmpty(typeof(TeenpattiGameController), f);
        Engine.SetArraySize(typeof(CardDealing), "layers", 5);            // one card layer per chair
        Engine.SetArraySize(typeof(SideShowScript), "sideShowRequest", 5);
        // the side show prompt: its question and the accept / reject buttons on its panel
        Engine.SetChild(typeof(SideShowScript), "sideshowbg", typeof(UnityEngine.UI.Image));
        Engine.SetChild(typeof(SideShowScript), "sideshowbg/sideshowtext", typeof(UnityEngine.UI.Text));
        Engine.SetChild(typeof(SideShowScript), "sideshowbg/sideshowline", typeof(UnityEngine.UI.Image)); // its countdown bar
        foreach (string b in new[] { "acceptbtn", "rejectbtn" }) Engine.SetChild(typeof(SideShowScript), "sideshowbg/" + b, typeof(UnityEngine.UI.Button));
        Engine.SetHidden(typeof(SideShowScript), "sideshowbg");          // until a request is asked of the player
        foreach (string f in new[] { "sideshowTextGrp", "forcesideshowTextGrp" }) Engine.SetHidden(typeof(SideShowScript), f); // shown for a side show's flight
        Engine.SetListener(typeof(SideShowScript), "acceptbtn", "sideshowYesClicked");
        Engine.SetListener(typeof(SideShowScript), "rejectbtn", "sideshowNoClicked");
        Engine.SetArraySize(typeof(SignalStrengthIndicator), "signalSprites", 4);
        Engine.SetChild(typeof(SignalStrengthIndicator), "signalStrengthTooltip/closeButton", typeof(UnityEngine.UI.Button)); // the tooltip's close
        Engine.SetListener(typeof(SignalStrengthIndicator), "closeButton", "OnCloseClicked");
        Engine.SetListener(typeof(PlayerView), "see", "seeClicked");
        Engine.SetChild(typeof(PlayerView), "selectingVariationAnim/selectingVariationText", typeof(UnityEngine.UI.Text)); // shown and hidden with its anim
        Engine.SetArraySize(typeof(HandCards), "cardFront", 3);           // three cards a hand
        Engine.SetArraySize(typeof(CardView), "suites", 4);
        Engine.SetArraySize(typeof(CardView), "redNumbers", 13);
        Engine.SetArraySize(typeof(CardView), "blackNumbers", 13);
        foreach (string f in new[] { "cardNumber", "cardSuite", "jokerIcon", "jokerCardDesign", "jokerRevealAnimSplashImg" })
            Engine.SetChild(typeof(CardView), f, typeof(UnityEngine.UI.Image)); // a card's parts over its face
        // the bet badges hold their texts; the announcement panel holds its message
        foreach (string f in new[] { "staticbetbg", "dynamicbetbg" }) Engine.SetChild(typeof(PlayerView), f, typeof(UnityEngine.UI.Image));
        foreach (string f in new[] { "staticbetbg/staticbettext", "staticbetbg/staticbetamount", "dynamicbetbg/dynamicbetamount" })
            Engine.SetChild(typeof(PlayerView), f, typeof(UnityEngine.UI.Text));
        // the bottom bar: the action buttons in their group, the table limits in the info bar
        foreach (string b in new[] { "packButton", "blindButton", "showButton", "sideShowButton" })
            Engine.SetChild(typeof(BottomBarGamePlayButtons), "gamePlayButtons/" + b, typeof(GamePlayButtonScript));
        Engine.SetChild(typeof(BottomBarGamePlayButtons), "gamePlayButtons/betChangeGroup", typeof(BetChangeGroupScript));
        foreach (string t in new[] { "maxBlindValue", "maxChaalValue", "bootAmountValue", "maxPotValue" })
            Engine.SetChild(typeof(BottomBarGamePlayButtons), "infoBar/" + t, typeof(UnityEngine.UI.Text));
        Engine.SetChild(typeof(TableAnnouncementView), "announcementsView/announceMsg", typeof(UnityEngine.UI.Text));
        Engine.SetChild(typeof(GamePlayButtonScript), "Text", typeof(UnityEngine.UI.Text)); // the button's label
        // the table's back menu: three game/store buttons, their icons and labels, four rows
        Engine.SetArraySize(typeof(BackMenu), "backMenuBtn", 3);
        Engine.SetArraySize(typeof(BackMenu), "gameIconSprite", 5);
        Engine.SetArraySize(typeof(BackMenu), "playTextImg", 2);
        Engine.SetArraySize(typeof(BackMenu), "playTexts", 2);
        Engine.SetArraySize(typeof(BackMenu), "AllBackMenuButs", 4);
        Engine.SetListener(typeof(GameHeader), "backMenuButton", "onBackMenuBtnClick");
        Engine.SetListener(typeof(BackMenu), "exitToLobbyButton", "onExitToLobby");
        Engine.SetListener(typeof(BackMenu), "switchTableButton", "switchTable");
        // the table's chat button (the scene holds it) and the chat window's list of predefined lines
        Engine.SetChild(typeof(TeenpattiGameController), "ChatButton", typeof(ChatButton));
        Engine.SetListener(typeof(ChatButton), "chatButton", "chatButtonClicked");
        Engine.SetTag(typeof(ChatWindowScript), "chatViewport/chatViewportContent", "chatViewportContent");
        Engine.SetListener(typeof(ChatWindowScript), "sendBut", "onSendButClick");
        // the jackpot hint's panel starts closed (JackpotScript opens it); the winner popup's "Know more"
        Engine.SetHidden(typeof(JackpotHint), "hintparent");
        Engine.SetHidden(typeof(JackpotHint), "tick");                    // "don't show again" starts unticked
        Engine.SetListener(typeof(JackpotWinningPopup), "knowMoreButton", "knowmoreClicked");
        Engine.SetListener(typeof(JackpotWinningPopup), "cancelButton", "cancelClicked");
        Engine.SetListener(typeof(JackPotInsurancePopup), "okButton", "OkbtnClicked");
        // the force side show button and the confirmation asked before the first uses
        Engine.SetListener(typeof(ForceTokensDisplay), "forceSideShowBut", "codeForForceSideShow");
        Engine.SetListener(typeof(ForceCardUseConfirmPopup), "yesButton", "yesClicked");
        Engine.SetListener(typeof(ForceCardUseConfirmPopup), "noButton", "noCLicked");
        // the token count and the hammer open the force side show help
        Engine.SetListener(typeof(ForceTokensDisplay), "totalFCountDisplay", "onTotalFCountDisplayClick");
        Engine.SetListener(typeof(Hammer), "hammerImage", "onHammerClick");
        foreach (string f in new[] { "hammerYellowGlow", "hammerBlueGlow", "hammerImage" }) Engine.SetHidden(typeof(Hammer), f); // shown by its flight
        Engine.SetHidden(typeof(Variation), "showVariationPopup");     // the dealer's variation chooser
        // the no-limit bonus button holds its glow and count, hidden until the server enables it at a no-limit table
        Engine.SetChild(typeof(NoLimitBonusBtn), "button/glow", typeof(UnityEngine.UI.Image));
        Engine.SetChild(typeof(NoLimitBonusBtn), "button/text", typeof(UnityEngine.UI.Text));
        Engine.SetHidden(typeof(NoLimitBonusBtn), "button");
        Engine.SetListener(typeof(NoLimitBonusBtn), "button", "onButtonClick");
        // the rules help: standard and variant pictures, the two limit chips, four values (chaal and pot limits, a fixed 4, ante)
        Engine.SetArraySize(typeof(InfoHelp), "helpImg", 2);
        Engine.SetArraySize(typeof(InfoHelp), "chipImg", 2);
        Engine.SetArraySize(typeof(InfoHelp), "displayText", 4);
        Engine.SetListener(typeof(ForceShowPopup), "okButton", "onOkClicked");
        Engine.SetListener(typeof(NolimitCountPopup), "okButton", "onOKClick");
    }
}
