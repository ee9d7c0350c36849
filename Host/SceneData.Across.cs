// Scene and prefab data of the paths across the games (switching game from a table, background and
// back, the device's back key, the mega bonus at a table): the boot scene's switch-game overlay
// (PopupLayer.switchGameObj) starts hidden, the code shows it only while a switch loads; the switch
// button, popup (three game rows, art per game id 1-3) and arrival bonus popup, the Rummy drop bar's switch
// button (another table), the back menu's two
// game buttons (named store and settings); the table's mega bonus
// widget (made by the code, not held by the table scene) is itself the button that claims.
using System;
using UnityEngine;

static partial class SceneData
{
    static partial void Across()
    {
        Action hide = null;
        hide = () => { Engine.Tick -= hide; PopupLayer.Instance.switchGameObj.SetActive(false); };
        Engine.Tick += hide;
        Engine.SetChild(typeof(PopupLayer), "switchGameObj", typeof(SwitchGameBg)); // it closes itself after 7 s
        Engine.SetListener(typeof(SwitchGameMinScript), "switchGameBtn", "onMinBtnClick", false);
        Engine.SetListener(typeof(SwitchGameBtnScript), "buttonBgImg", "btnClicked");
        Engine.SetListener(typeof(RummyDropOnHandCards), "switchButton", "onSwitchClick");
        Engine.SetListener(typeof(BackMenu), "backMenuBtn[0]", "onStoreClick");
        Engine.SetListener(typeof(BackMenu), "backMenuBtn[1]", "onSettingsClick");
        Engine.SetListener(typeof(ZaprInformationPopup), "yesButton", "yesClicked"); // the device's Zapr consent
        Engine.SetListener(typeof(ZaprInformationPopup), "noButton", "noClicked");
        foreach (string f in new[] { "switchGameObj", "bgImgSprite", "bgSpriteTxt" }) Engine.SetArraySize(typeof(SwitchPopupScript), f, 3);
        Engine.SetEmpty(typeof(GameParentController), "megaBonusView");
        Engine.SetListener(typeof(MegaBonusView), "tapArea", "onMegaBonusClick");
        foreach (string f in new[] { "chipArray", "smallImage", "gameNameImage" }) Engine.SetArraySize(typeof(SwitchGameBonusPopup), f, 3);
    }
}
