/*
 * Shows and updates the no-limit bonus button on a Teen Patti table and sends the claim request
 * when it is pressed. onMessage handles the server's bonus response: it shows the button only at
 * no-limit tables, refreshes the game count and glow, opens the bonus or count popup once, and
 * records a tracking event. onButtonClick sends ClaimNoLimitBonus and tracks the click. Both paths
 * read the cached TableInfo and AccountDetailResponse from GameData. countVal carries the last
 * shown game count into the tracking data.
 */
using CommonMessage;
using UnityEngine;
using UnityEngine.UI;
using TeenpattiMessage;
using CommonLibrary;
using DG.Tweening;

public class NoLimitBonusBtn : MonoBehaviour {
    private readonly string CLASSNAME = "BoLimitBonusBtn";

    public Button button;
    public Image glow;
    public Text text;
    public TeenpattiGameController tpontroller;
    private Tween tween;
    private int countVal;

    public void onButtonClick() {
        GamePlayUtils.playButtonClickSound();
        sendClaimNoLimitBonus();
    }

    public void onMessage(bool isServer, ClaimNoLimitBonusResponse claimNoLimitBonusResponse, TeenpattiGameController tpontroller) {
        this.tpontroller = tpontroller;

        TableInfo tbl = GameData.Instance.getSocketMessage<TableInfo>();
        bool isNoLimit = false;
        if (tbl != null) {
            // A table counts as limited only when both limits are positive; either limit at zero
            // makes it no-limit, and a missing TableInfo hides the button.
            bool isChaalLimited = tbl.chaalLimit > 0 && tbl.potLimit > 0;
            if (!isChaalLimited) {
                isNoLimit = true;
            }
        }

        if (claimNoLimitBonusResponse != null) {
            bool isNolimitBonusEnabled = claimNoLimitBonusResponse.nolimitBonusEnabled;
            showLog("onMessage : isNolimitBonusEnabled = " + isNolimitBonusEnabled + " : noLimit = " + isNoLimit);

            button.gameObject.SetActive(isNolimitBonusEnabled && isNoLimit);
            // The count and glow are refreshed whenever the bonus is enabled, even when the button
            // is hidden at a limited table.
            if (isNolimitBonusEnabled) {
                updateNoLimitBonusButton(claimNoLimitBonusResponse.gcount, claimNoLimitBonusResponse.bonusEnable);
            }
        }

        if (claimNoLimitBonusResponse != null && tbl != null) {
            if (isNoLimit && claimNoLimitBonusResponse.showpopup) {
                showNoLimitBonusPopup(claimNoLimitBonusResponse);
                // Cleared on the response object itself, so handling the same response again does
                // not reopen the popup.
                claimNoLimitBonusResponse.showpopup = false;
            }
        }
        // This tracking runs even when the response is null, and then st2 is left empty.
        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("SourceChips");
        trackingData.setSt2(claimNoLimitBonusResponse != null ? claimNoLimitBonusResponse.gcount.ToString() : string.Empty);
        string st3 = countVal.ToString();
        trackingData.setSt3(st3);
        trackingData.setName("NoLimitBonus");
        AccountDetailResponse accountDetail = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        string value = accountDetail.chipsStck.ToString();
        trackingData.setValue(value);
        TrackingUtility.getInstance().trackAction(trackingData);
    }
    private void showNoLimitBonusPopup(ClaimNoLimitBonusResponse claimNoLimitBonusResponse) {
        // A positive chip amount opens the bonus window with that reward and the remaining game
        // count; otherwise only the count-left popup appears.
        if (claimNoLimitBonusResponse.chips > 0) {
            tpontroller.showLobbyBonosWindow(BonusWindow.WindowType.NL_BONUS_TITLE_NAME,
                 "Next bonus is available after " + claimNoLimitBonusResponse.gcount + " games",
                 claimNoLimitBonusResponse.chips, 0);
        }
        else {
            tpontroller.showBonusCountLeft(claimNoLimitBonusResponse.gcount);
        }
    }

    private void updateNoLimitBonusButton(int count, bool bonusEnable) {
        countVal = count;
        // Killing the old loop first keeps blink tweens from stacking across updates.
        if (tween != null) {
            tween.Kill();
        }

        Color color = new Color();
        color.r = 1;
        color.g = 1;
        color.b = 1;
        color.a = 1;
        glow.color = color;

        Color colorBlink = new Color();
        colorBlink.r = 1;
        colorBlink.g = 1;
        colorBlink.b = 1;
        colorBlink.a = 0;

        text.text = "" + count;
        if (bonusEnable) {
            glow.enabled = true;
            // Fades the glow alpha from 1 to 0 over 0.5 s and back, repeating until the next
            // update kills it.
            tween = DOTween.To(() => glow.color, x => glow.color = x, colorBlink, 0.5f).SetLoops(-1, LoopType.Yoyo);
        }
        else {
            glow.enabled = false;
        }
    }

    private void sendClaimNoLimitBonus() {
        // Both the group id and the chip type are sent as 1.
        int gId = 1;
        long receiverID = GameData.Instance.getSocketMessage<TableInfo>().receiverID;
        long playerID = UserData.Instance.playerID;
        int group = 1;
        int chipType = gId;

        ClaimNoLimitBonus claimNoLimitBonus = new ClaimNoLimitBonus();
        claimNoLimitBonus.receiverID = receiverID;
        claimNoLimitBonus.playerID = playerID;
        claimNoLimitBonus.gid = group;
        claimNoLimitBonus.chipstype = chipType;

        MessageHandler.Instance.sendMessage(claimNoLimitBonus);

        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("NoLimitBonus");
        trackingData.setSt2(string.Empty);
        string st3 = countVal.ToString();
        trackingData.setSt3(st3);
        trackingData.setName("ClickedBonus");
        AccountDetailResponse accountDetail = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        string value = accountDetail.chipsStck.ToString();
        trackingData.setValue(value);
        TrackingUtility.getInstance().trackAction(trackingData);
    }

    private void showLog(string msg) {
        // Prefixes each log line with the local time to the millisecond and the CLASSNAME tag.
        ParentController.showLog(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }
}
