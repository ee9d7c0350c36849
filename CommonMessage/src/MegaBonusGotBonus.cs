/*
 * Popup shown when a mega bonus reward is granted. The caller fills it with setData, which sets
 * the amount text, a per-game header and chip sprite and logs a view event. showPopup plays the
 * completion sound and, after 0.5 s, ChipAnim flies chips from this popup toward a chip icon
 * chosen by the current scene. The OK button and popupClosed log their own events. Every event is
 * built from the cached MegaBonusDetails message, so nothing is logged when none is cached.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonMessage;
using DG.Tweening;

public class MegaBonusGotBonus: BasePopup
{
    public Image chip;
    public Text chipAmount;
    public MegaBonusGotBonus():base()
    {
    }

    public void setData(int gameid, long reward)
    {
        // Amounts above 9,999,999 use the compact normalized format; 10,000,000 is compacted while
        // 9,999,999 is shown in full localized digits.
        chipAmount.text = reward > 9999999 ? ConversionUtility.getNormalizedNumber(reward, 2, 4) : ConversionUtility.getLocalizedNumber(reward);
        string headerText = "Mega Bonus";
        // Any game id not matched below keeps the generic "Mega Bonus" header.
        if (gameid == GameConstants.UTP_GAME_ID)
        {
            headerText = "Teenpatti Mega Bonus";
        }
        else if (gameid == GameConstants.UR_GAME_ID)
        {
            headerText = "Rummy Mega Bonus";
        }
        else if (gameid == GameConstants.POKER_GAME_ID)
        {
            headerText = "Poker Mega Bonus";
        }
        setHeaderText = headerText;
        chip.sprite = UtilLayer.Instance.getChip(gameid);

        sendTracking("GMBSawPopup");
    }

    public void OnOkClicked()
    {
        GamePlayUtils.playButtonClickSound();
        hidePopup();
        sendTracking("GMBTappedPopupOkay");
    }

    protected override void popupClosed(CloseType closeType)
    {
        base.popupClosed(closeType);
        // Close types not listed below are reported as 0.
        int ct = 0;
        switch (closeType)
        {
            case CloseType.Timeout:
                ct = 1;
                break;
            case CloseType.CloseButton:
                ct = 2;
                break;
            case CloseType.OutsidePress:
                ct = 3;
                break;
            case CloseType.BackKey:
                ct = 4;
                break;
        }
        // isClose makes sendTracking append the close code as a third part of st3.
        sendTracking("GMBTappedPopupClose", ct, true);
    }

    public override void showPopup(float autoCloseInSeconds = 10)
    {
        base.showPopup(autoCloseInSeconds);
        // Invoke finds the method by its name string, so renaming ChipAnim stops the animation
        // without a compile error.
        Invoke("ChipAnim", 0.5f);
        AudioPlayer.instance.playSound(AudioPlayer.instance.MEGA_BONUS_CHALLENGE_COMPLETED);
    }

    private void ChipAnim()
    {
        // The prefab is fetched on every call, even in scenes where none of the branches below
        // animates it.
        ChipsFlying anim_1 = PrefabInstantiator.Instance.getLoadedPrefab<ChipsFlying>(PopupLayer.Instance.layer2);
        // In the three game lobbies the chips fly to the lobby profile's chip icon.
        if (BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE ||
            BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE ||
            BaseController.Instance.currentSceneIndex == GameConstants.POKER_LOBBY_SCENE)
        {
            ChipsFlying chipFly_1 = anim_1.GetComponent<ChipsFlying>();
            chipFly_1.animate(chip.gameObject, LobbyPlayerProfile.Instance.getChipIcon(), 1f);
        }


        // Outside the main lobby the collect sound plays 0.6 s after the flight starts, 1.1 s
        // after showPopup.
        if (BaseController.Instance.currentSceneIndex != GameConstants.MAIN_LOBBY_SCENE)
        {
            Invoke("delayChipColideSound", 0.6f);
        }


        // In game scenes the target is the table chip: the main chip container in poker, player
        // view 2 in teenpatti, player view 0 in rummy.
        if (BaseController.Instance.currentSceneIndex == GameConstants.POKER_GAME_SCENE)
        {
            ChipsFlying chipFly_1 = anim_1.GetComponent<ChipsFlying>();
            chipFly_1.animate(chip.gameObject, PokerGameController.Instance.mainChipContainer.chipIcon, 1f);
        }
        else if (BaseController.Instance.currentSceneIndex == GameConstants.UTP_GAME_SCENE)
        {
            ChipsFlying chipFly_1 = anim_1.GetComponent<ChipsFlying>();
            chipFly_1.animate(chip.gameObject, TeenpattiGameController.Instance.teenpattiPlayerViews.playerviews[2].chip.gameObject, 1f);
        }
        else if (BaseController.Instance.currentSceneIndex == GameConstants.UR_GAME_SCENE)
        {
            ChipsFlying chipFly_1 = anim_1.GetComponent<ChipsFlying>();
            chipFly_1.animate(chip.gameObject, RummyGameController.Instance.getRummyPlayerProfiles().playerViewList[0].chip.gameObject, 1f);
        }

    }

    private void delayChipColideSound()
    {
        AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_COLLECTION);
    }

    private void sendTracking(string name, int closeType = 0, bool isClose = false)
    {
        // With no cached details message, no event is sent.
        MegaBonusDetails mbd = GameData.Instance.getSocketMessage<MegaBonusDetails>();
        if (mbd != null) {
            TrackingData d = TrackingData.Instance;
            d.setSt1("CollectBonusPopup");
            // Example: gid 5, gameType "Classic Mode", boot 100, target 10, bonus 5000 gives
            // "5_ClassiczMode_100_10_5000".
            d.setSt2($"{mbd.gid}_{mbd.gameType.Replace(" ", "z")}_{mbd.bootAmount}_{mbd.targetedGCount}_{mbd.bonusAmount}");
            d.setName(name);
            if(isClose) 
                d.setSt3($"{mbd.targetedGCount - mbd.currentGCount}_{0}_{closeType}");
            else
                d.setSt3($"{mbd.targetedGCount - mbd.currentGCount}_{0}");
            // Location code: "0" in the main lobby, "2" when the parent controller is a
            // GameParentController, otherwise "1".
            string p = "1";
            if (BaseController.Instance.currentSceneIndex == GameConstants.MAIN_LOBBY_SCENE) p = "0";
            else if (ParentController.Instance as GameParentController != null) p = "2";
            d.setValue(p);
            TrackingUtility.getInstance().trackAction(d);
        }
    }
}
