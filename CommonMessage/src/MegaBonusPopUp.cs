/*
 * Shows the mega bonus popup and keeps its countdown and expiry state in step with the bonus
 * details stored in GameData. setData reads those details, which hold the expiry time in
 * milliseconds on the DateTime tick scale. It then fills the title, amount and game text, and
 * picks an "Okay" or "Play Now" button from the current scene. A TimeTicker counts down the
 * remaining time, with one checkpoint that starts a warning animation. When the timer ends,
 * setData runs again in the expired state. Each show, button tap and close is sent as a tracking
 * event built from the same details.
 */
using CommonLibrary;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Acts as its own TimeTicker callback. timerEnded and intermediateTime are invoked by txtTimeLeft
/// after setMegaBonusTime starts it.
/// </summary>
public class MegaBonusPopUp : BasePopup, TimeTicker.MyTimerCallback, TimeTicker.IntermediateTimeCallback {

    public GameObject newTag;
    public Text bonusAmountText;
    public Text titleText;

    public GameObject expiredText;
    public GameObject expiresInText;
    public Text btnText;

    public TimeTicker txtTimeLeft;
    private DateTime pauseTime;

    public MegaBonusTextHandler bonusTextHolder;
    public MegaBonusTextHandler expiredTextHolder;
    public Image[] chipArray;

    private CommonMessage.MegaBonusDetails megaBonusDetails;
    private bool mIsExpired;
    /// <summary>
    /// Tracking label. It starts as InfoPopup, changes to ExpiryPopup when expired or ReminderPopup
    /// when shown automatically, and is reused by the button and close events.
    /// </summary>
    private string popupType = "InfoPopup";
    /// <summary>
    /// The animationTimer value in milliseconds. setMegaBonusTime divides it by 1000 to get the
    /// ticker checkpoint.
    /// </summary>
    private long alertTime;
    private bool isPlayNow;

    private string location;

    public Animator megaBonusExpiredAnim;

    /// <summary>
    /// Remaining time is expiry minus now, where Ticks / 10000 turns 100 ns ticks into
    /// milliseconds. A result of zero or less counts as expired and no timer is started. Example:
    /// an expiry 90000 ms ahead gives timeLeft 90000 and a 90 s countdown.
    /// </summary>
    public void setData(string location = "0", bool isAuto = false) {
        // Moves the popup to the first sibling position, so it is drawn behind the other children
        // of its parent.
        this.transform.SetAsFirstSibling();
        this.location = location;
        megaBonusDetails = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails>();
        alertTime = megaBonusDetails.animationTimer;
        long timeLeft = megaBonusDetails.timeLeft - System.DateTime.Now.Ticks / 10000;
        mIsExpired = timeLeft <= 0 ? true : false;
        if (!mIsExpired) {
            setMegaBonusTime(timeLeft);
        }
        int targetedGCount = megaBonusDetails.targetedGCount;
        int currentGCount = megaBonusDetails.currentGCount;
        long amount = megaBonusDetails.bonusAmount;

        string title = "Mega Bonus";
        if (megaBonusDetails.gid == GameConstants.UTP_GAME_ID) {
            title = "Teenpatti Mega Bonus";
        } else if (megaBonusDetails.gid == GameConstants.UR_GAME_ID) {
            title = "Rummy Mega Bonus";
        } else if (megaBonusDetails.gid == GameConstants.POKER_GAME_ID) {
            title = "Poker Mega Bonus";
        }

        titleText.text = title;
        newTag.SetActive(megaBonusDetails.isNew);
        // Amounts above 9,999,999 use the normalized short form, and 10,000,000 is the first value
        // to do so. Smaller amounts use localized digit grouping.
        bonusAmountText.text = amount > 9999999 ? ConversionUtility.getNormalizedNumber(amount) : ConversionUtility.getLocalizedNumber(amount);
        bonusTextHolder.gameObject.SetActive(!mIsExpired);
        expiredTextHolder.gameObject.SetActive(mIsExpired);
        txtTimeLeft.gameObject.SetActive(!mIsExpired);
        expiredText.SetActive(mIsExpired);
        expiresInText.SetActive(!mIsExpired);
        isPlayNow = false;
        btnText.text = "Okay";
        // "Play Now" appears when the current lobby matches the bonus game, or in the main lobby
        // for any game. It becomes "Okay" again below if the bonus has expired.
        if ((megaBonusDetails.gid == GameConstants.UTP_GAME_ID && BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE)
            || (megaBonusDetails.gid == GameConstants.UR_GAME_ID && BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE)
            || (megaBonusDetails.gid == GameConstants.POKER_GAME_ID && BaseController.Instance.currentSceneIndex == GameConstants.POKER_LOBBY_SCENE)
            || BaseController.Instance.currentSceneIndex == GameConstants.MAIN_LOBBY_SCENE) {
            btnText.text = "Play Now";
            isPlayNow = true;
        }
        if (mIsExpired) {
            expiredTextHolder.noOfGamesText.text = "You've completed only <color=yellow>" + currentGCount + "</color> out of <color=yellow>" + targetedGCount + " games</color>";
            SetGameNameData(expiredTextHolder);
            bonusAmountText.color = Color.grey;
            btnText.text = "Okay";
            popupType = "ExpiryPopup";

            megaBonusExpiredAnim.Play("Start", 0, 0f);
            megaBonusExpiredAnim.SetBool("IsExpired", true);

            if (BaseController.Instance.currentSceneIndex == GameConstants.UTP_GAME_SCENE || BaseController.Instance.currentSceneIndex == GameConstants.UR_GAME_SCENE || BaseController.Instance.currentSceneIndex == GameConstants.POKER_GAME_SCENE) {
                if (GameParentController.Instance.megaBonusView != null) {
                    GameParentController.Instance.megaBonusView.gameObject.SetActive(false);
                }
            }

        } else {
            int remainingGames = targetedGCount - currentGCount;
            string gameText = remainingGames + " game";
            // The plural is used only above one. A remaining count of 0 or less therefore still
            // reads with "game".
            if (remainingGames > 1)gameText = remainingGames + " games";
            bonusTextHolder.noOfGamesText.text = "Complete <color=yellow>" + gameText + "</color>";
            SetGameNameData(bonusTextHolder);
            bonusAmountText.color = Color.yellow;
        }
        setGameSpecificChip();
        // The automatic reminder label overrides ExpiryPopup as well, and is set just before the
        // show event is tracked.
        if (isAuto) popupType = "ReminderPopup";
        sendTracking("GMBSawPopup", popupType, location);
        // The expiry cleanup runs after the show event has been tracked. It removes the stored
        // details, turns the feature off and records in local storage that the expiry was shown.
        if (mIsExpired) {
            GameData.Instance.removeSocketMessage<CommonMessage.MegaBonusDetails>();
            GameData.Instance.isMegaBonusEnabled = false;
            CommonLibrary.LocalStorageUtility.storeLocally("isMegaBonusNewInfoShown", false);
            CommonLibrary.LocalStorageUtility.storeLocally("isMegaBonusExpiryShown", true);
        }

    }

    /// <summary>
    /// Every chip image gets the same sprite, chosen by the bonus game id.
    /// </summary>
    public void setGameSpecificChip() {
        for (int i = 0; i < chipArray.Length; i++) {
            chipArray[i].sprite = UtilLayer.Instance.getChip((int)megaBonusDetails.gid);
        }
    }

    /// <summary>
    /// The boot row and its chip image are shown only for a positive boot amount. Here the short
    /// form starts above 999,999, a lower threshold than the one used for the bonus amount.
    /// </summary>
    private void SetGameNameData(MegaBonusTextHandler megaBonusTextHandler) {
        string gameName = megaBonusDetails.gameType;
        long bootAmount = megaBonusDetails.bootAmount;

        megaBonusTextHandler.gameNameText.text = "in <color=yellow>" + gameName + "</color>";

        if (bootAmount > 0) {
            megaBonusTextHandler.chipImg.transform.parent.gameObject.SetActive(true);
            string bootAmt = bootAmount > 999999 ? ConversionUtility.getNormalizedNumber(bootAmount) : ConversionUtility.getLocalizedNumber(bootAmount);
            megaBonusTextHandler.bootAmtText.text = bootAmt + " <color=white>or</color> <color=yellow>Higher</color>";
            megaBonusTextHandler.bootAmtText.gameObject.SetActive(true);
        } else {
            megaBonusTextHandler.bootAmtText.gameObject.SetActive(false);
            megaBonusTextHandler.chipImg.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Expiry is checked again at tap time, so a bonus that ran out while the popup was open does
    /// not navigate. Nothing navigates from inside a game scene. The tap event is tracked in every
    /// case.
    /// </summary>
    public void OnBtnClicked() {
       GamePlayUtils.playButtonClickSound();
        hidePopup();
        long timeLeft = megaBonusDetails.timeLeft - (System.DateTime.Now.Ticks / 10000);
        mIsExpired = timeLeft <= 0 ? true : false;

        if (BaseController.Instance.currentSceneIndex != GameConstants.UTP_GAME_SCENE
            && BaseController.Instance.currentSceneIndex != GameConstants.UR_GAME_SCENE
            && BaseController.Instance.currentSceneIndex != GameConstants.POKER_GAME_SCENE) {
            if (!mIsExpired && isPlayNow) {
                string[] strArray = new string[] {
                        "TEEN PATTI",
                        "RUMMY",
                        "POKER"
                };
                if (BaseController.Instance.currentSceneIndex == GameConstants.MAIN_LOBBY_SCENE) {
                    PopupLayer.Instance.switchGameObj.SetActive(true);
                    GameData.Instance.isMegaBonus = true;
                    // The array is indexed by gid minus one, so gid must be 1 to 3. For example,
                    // gid 2 selects "RUMMY".
                    ParentController.Instance.playNowButtonClicked(strArray[megaBonusDetails.gid - 1]);
                } else {
                    // Stays 5 unless the scene is the rummy lobby (7) or the poker lobby (9).
                    short number = 5;
                    switch (BaseController.Instance.currentSceneIndex) {
                        case GameConstants.UTP_LOBBY_SCENE:
                            number = 5;
                            break;
                        case GameConstants.UR_LOBBY_SCENE:
                            number = 7;
                            break;
                        case GameConstants.POKER_LOBBY_SCENE:
                            number = 9;
                            break;
                    }
                    GameData.Instance.isMegaBonus = true;
                    LobbyParentController.Instance.switchGameTable(number);
                }
            }
        }
        sendTracking("GMBTappedPopupOkay", popupType, location);

    }

    /// <summary>
    /// Records when the app is paused. On resume, the ticker is restarted with its remaining time
    /// reduced by the pause length. Both ticker readings are scaled by 1000 to milliseconds.
    /// Example: readings of 600 and 100 with a 30000 ms pause give 600000 − (100000 + 30000) =
    /// 470000.
    /// </summary>
    public void OnApplicationPause(bool pause) {
        if (pause) {
            pauseTime = DateTime.Now;
        } else {
            long millisecondsDiff = (long)(DateTime.Now - pauseTime).TotalMilliseconds;
            if (txtTimeLeft != null && txtTimeLeft.isRunningNow())
                setMegaBonusTime((long)(txtTimeLeft.getTime() * 1000) - ((long)txtTimeLeft.getCurrentTime() * 1000 + millisecondsDiff));
        }
    }

    /// <summary>
    /// Registers this popup as the end callback and a single intermediate checkpoint at alertTime /
    /// 1000, then starts the ticker.
    /// </summary>
    public void setMegaBonusTime(long milliSecond) {
        txtTimeLeft.setTime(milliSecond);
        txtTimeLeft.setMyTimerCallback(this);
        List<long> timerCheckList = new List<long>();
        timerCheckList.Add(alertTime / 1000);
        txtTimeLeft.setIntermediateTimerCallback(timerCheckList, this);
        txtTimeLeft.start();
    }

    /// <summary>
    /// Redraws the whole popup through setData, which now finds the bonus expired. This also runs
    /// the expiry cleanup and sends another GMBSawPopup event.
    /// </summary>
    public void timerEnded() {
        setData("0", false);
        megaBonusExpiredAnim.SetBool("IsExpired", true);
        megaBonusExpiredAnim.Play("Start", 0, 0f);
    }

    /// <summary>
    /// Turns the animator on at the checkpoint. The warning animation plays only if the wall clock
    /// still shows time left. Otherwise the animator is only flagged as expired.
    /// </summary>
    public void intermediateTime(long value) {
        megaBonusExpiredAnim.enabled = true;
        long timeLeft = megaBonusDetails.timeLeft - System.DateTime.Now.Ticks / 10000;
        if (timeLeft > 0) {
            megaBonusExpiredAnim.SetBool("IsExpired", false);
            megaBonusExpiredAnim.Play("ExpiryAnim", 0, 0f);
        } else {
            megaBonusExpiredAnim.SetBool("IsExpired", true);
        }
    }

    /// <summary>
    /// Builds st2 from gid, game type (spaces replaced by 'z', for example "Fast Play" becomes
    /// "FastzPlay"), boot, target and bonus, joined by underscores. st3 holds the remaining game
    /// count and the ticker text, plus the close code for close events.
    /// </summary>
    private void sendTracking(string name, string popupType, string location, int closeType = 0, bool isClose = false) {
        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1(popupType);
        trackingData.setSt2(megaBonusDetails.gid + "_" + megaBonusDetails.gameType.Replace(" ", "z") + "_" + megaBonusDetails.bootAmount + "_" + megaBonusDetails.targetedGCount + "_" + megaBonusDetails.bonusAmount);
        trackingData.setName(name);
        if (isClose) trackingData.setSt3((megaBonusDetails.targetedGCount - megaBonusDetails.currentGCount) + "_" + txtTimeLeft.getText() + "_" + closeType); else trackingData.setSt3((megaBonusDetails.targetedGCount - megaBonusDetails.currentGCount) + "_" + txtTimeLeft.getText());
        trackingData.setValue(location);
        TrackingUtility.getInstance().trackAction(trackingData);
    }

    public override void showPopup(float autoCloseInSeconds = 0f) {
        base.showPopup(autoCloseInSeconds);
    }

    /// <summary>
    /// Maps the close reason to a code: timeout 1, close button 2, outside press 3, back key 4, and
    /// 0 for anything else. The code is then tracked as a close event.
    /// </summary>
    protected override void popupClosed(CloseType closeType) {
        base.popupClosed(closeType);
        int closeCode = 0;
        switch (closeType) {
            case CloseType.Timeout:
                closeCode = 1;
                break;
            case CloseType.CloseButton:
                closeCode = 2;
                break;
            case CloseType.OutsidePress:
                closeCode = 3;
                break;
            case CloseType.BackKey:
                closeCode = 4;
                break;
        }
        sendTracking("GMBTappedPopupClose", popupType, location, closeCode, true);
    }
}
