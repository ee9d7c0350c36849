/*
 * Holds the player's force-token state (required and available counts, daily use limit, attempt
 * counters) and the HUD that shows it: a total-count badge, a force side show button with its cost
 * label, and a tooltip. Every display update returns early unless ActionCards reports the
 * force-token feature enabled. codeForForceSideShow is the decision path: with enough tokens it
 * shows a confirmation popup for the first attempts and later goes straight to doForceSideShow.
 * doForceSideShow checks the daily limit and sends a GamePlayMessage with action type 6. All
 * counts start at 0 until their setters are called.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;
using TeenpattiMessage;

public class ForceTokensDisplay : MonoBehaviour
{
    [SerializeField]
    private GameObject forceSideShowBut, totalFCountDisplay;
    [SerializeField]
    private GameObject forceSideShowToolTip;
    [SerializeField]
    private GameObject layoutHorizontal;
    public Text totalFCountLabel;
    public Text requiredForceTokensVal;
    private ForceCardUseConfirmPopup forceCardUseConfirmPopup;
    public GameObject gamePlayBottomBar;

    private readonly string CLASSNAME = "ForceTokensDisplay";
    private bool isForceSideShowBut;
    private int requiredForceTokens = 0;
    private bool gotServerResponse = true;
    private long availableForceTokens;
    private int maxForceShowsADay;
    private bool waitingSeeCardResponse = false;
    /// <summary>
    /// Force side shows used so far, counted locally and compared against maxForceShowsADay.
    /// </summary>
    private int forseShowAttempt;
    private int showConfirmPopupMaxCount;
    /// <summary>
    /// Number of force side shows that go through the confirmation popup before it is skipped.
    /// </summary>
    private int showConfirmPopupMaxAttempts;
    private int wantForceTokenType;
    /// <summary>
    /// Token shortfall recorded when tokens run out and token sale is enabled.
    /// </summary>
    private int hammerMissCount;
    /// <summary>
    /// Set by setTurnFlag and read by the badge-click tracking.
    /// </summary>
    private bool isMyTurn = false;

    // Use this for initialization
    void Start()
    {
        // Positions the layout and tooltip relative to the screen edges held in GameData, offset
        // left from the right edge and up from the bottom.
        layoutHorizontal.transform.localPosition = new Vector2((GameData.RIGHT_END - 10), (GameData.BOTTOM_END + 160));
        forceSideShowToolTip.transform.localPosition = new Vector2((GameData.RIGHT_END - 326), (GameData.BOTTOM_END + 285));
        initForceTokensDisplay();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void initForceTokensDisplay()
    {
        initTotalFCountDisplay();       
        // Hides the button, badge and tooltip first; the badge is then shown again only when the
        // feature is enabled.
        forceSideShowBut.SetActive(false);
        totalFCountDisplay.SetActive(false);     
        forceSideShowToolTip.SetActive(false);
        showTotalFCountDisplay(ActionCards.Instance.isForceTokensAbEnabled());

    }    

    private void initTotalFCountDisplay()
    {
      
    }

    public void onTotalFCountDisplayClick()
    {
        AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK, 0);
        ActionCards.Instance.showPopup("pTypeForceShow", true);         // Available force token

        TrackingData td = TrackingData.Instance;
        string tableId = string.Empty;
        TableInfo tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
		if (tableInfo != null) {
			tableId = tableInfo.tableID + "_" + GameParentController.Instance.getGameNumber();
        }
        td.setSt1(tableId);
        // St2 is 1 on the player's turn, St3 is the available count, and the value is 1 while the
        // side show button is visible.
        td.setSt2(string.Empty + (isMyTurn ? 1 : 0));
        td.setSt3(string.Empty + availableForceTokens);
        td.setName("ForceCount");
        td.setValue(string.Empty + (isForceSideShowBut ? 1 : 0));
        TrackingUtility.getInstance().trackAction(td);
    }

    public void showPopup(string popupType, bool toShow, int reqType)
    {       
        // "pTypeForceShow" opens the info popup whatever toShow is; only the confirm type also
        // uses toShow to close.
        switch (popupType)
        {
            case "pTypeForceShow":
                showForceSideShowPopup(true);
                break;
            case "pTypeForceCardUseConfirm":
                showForceCardUseConfirmPopup(toShow);
                break;
        }
    }

    private void showForceSideShowPopup(bool isVisible)
    {
        ForceShowPopup forceShowPopUp = PrefabInstantiator.Instance.getLoadedPrefab<ForceShowPopup>(PopupLayer.Instance.layer1, false);
        if (forceShowPopUp != null)
        {
            forceShowPopUp.setData(requiredForceTokens, availableForceTokens);
        }
        forceShowPopUp.showPopup();       
    }

    public void showForceCardUseConfirmPopup(bool isVisible)
    {
        if (isVisible)
        {
            // The reference is kept so a later call with false can close this same instance.
            forceCardUseConfirmPopup = PrefabInstantiator.Instance.getLoadedPrefab<ForceCardUseConfirmPopup>(PopupLayer.Instance.layer1, false);
            forceCardUseConfirmPopup.setData(requiredForceTokens, availableForceTokens);
            forceCardUseConfirmPopup.showPopup();
        }
        else
        {
            if (forceCardUseConfirmPopup != null)
            {
                forceCardUseConfirmPopup.closePopup();
            }
        }
    }

    public void codeForForceSideShow()
    {
        showLog("codeForForceSideShow : availableForceTokens = " + availableForceTokens + " : requiredForceTokens = " + requiredForceTokens);
        // For example, available 5 and required 3 takes the spend path, while available 2 and
        // required 5 is 3 short.
        if (availableForceTokens >= requiredForceTokens)
        {
            showLog("codeForForceSideShow : ActionCards.Instance.getUserForceSideShowAttempts() = " + ActionCards.Instance.getUserForceSideShowAttempts() + " : showConfirmPopupMaxAttempts = " + showConfirmPopupMaxAttempts);
            // With showConfirmPopupMaxAttempts at 2, the first two requests show the confirmation
            // (attempt counts 0 and 1), and from the third on the side show is sent directly.
            if (ActionCards.Instance.getUserForceSideShowAttempts() < showConfirmPopupMaxAttempts)
            {
                ActionCards.Instance.showPopup("pTypeForceCardUseConfirm", true);
                ActionCards.Instance.updateUserForceSideShowAttempts();
            }
            else
            {
                doForceSideShow();
            }
        }
        else
        {
			// When short, with token sale on the shortfall (e.g. 5 − 2 = 3) is stored as
			// hammerMissCount; otherwise the out-of-tokens popup opens. Without ABFeatures nothing
			// happens.
			CommonMessage.ABFeatures abFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures> ();
			if (abFeatures != null) {
				bool forceTokenSale = abFeatures.forceTokenSale;
				if (forceTokenSale) {
					setHammerMissCount((int)(requiredForceTokens - availableForceTokens));
				} else {
					ActionCards.Instance.showPopup("pTypeOutOfForceTokens", true);
				}
			}

        }

        TrackingData td = TrackingData.Instance;
        string tableId = string.Empty;
        TableInfo tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
		if (tableInfo != null) {
			tableId = tableInfo.tableID + "_" + GameParentController.Instance.getGameNumber();
        }
        td.setSt1(tableId);
        td.setSt2(string.Empty);
        td.setSt3(requiredForceTokens.ToString());
        td.setName("ForceSideshow");
        // The value is available minus required, so it is negative when short, e.g. "-3".
        string tokensUsed = (availableForceTokens - requiredForceTokens).ToString();
        td.setValue(tokensUsed);
        TrackingUtility.getInstance().trackAction(td);

        // The button is hidden after every request, whichever branch ran.
        showForceSideShowButton(false);
    }

    public void doForceSideShow()
    {
        // maxForceShowsADay starts at 0, so until it is set every call shows the limit toast.
        if (getForseShowAttempt() >= maxForceShowsADay)
        {
            string errorMsg = "Cannot use more than " + maxForceShowsADay + " times today.";
            NativeCall.Instance.showToast(errorMsg);
        }
        else
        {
            int actionType = 6;
            sendGamePlayMessage(actionType);
            // The attempt count rises as soon as the request is sent, without waiting for a server
            // reply.
            setForseShowAttempt(getForseShowAttempt() + 1);
        }
    }

    public void sendGamePlayMessage(int actionTypeVal)
    {        
        // receiverID stays -1 when no TableInfo is stored.
        long receivedID = -1;
        TableInfo tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
        if (tableInfo != null)
        {
            receivedID = tableInfo.receiverID;
        }
        int actionType = actionTypeVal;
        long betAmount = getBetAmount();
        GamePlayMessage gamePlayMessage = new GamePlayMessage();
        gamePlayMessage.receiverID = receivedID;
        gamePlayMessage.actionType = actionType;
        gamePlayMessage.betAmount = betAmount;
        showLog("receiverID = " + receivedID + " : actionType = " + actionType + " : betAmount = " + betAmount);
        MessageHandler.Instance.sendMessage(gamePlayMessage);
    }

    private long getBetAmount()
    {
        long betAmount = 0;
        if (gamePlayBottomBar != null)
        {
            BottomBarGamePlayButtons bottomBar = gamePlayBottomBar.GetComponent<BottomBarGamePlayButtons>();
            if (bottomBar != null)
            {                
                betAmount = bottomBar.getBettedAmount();
                // When nothing has been bet yet, this falls back to the first bet amount of the
                // current turn; the result is 0 when no bottom bar is attached.
                if (betAmount == 0)
                {
                    GamePlayTurn gamePlayTurn = bottomBar.getGamePlayTurn();
                    if (gamePlayTurn != null)
                    {
                        betAmount = gamePlayTurn.betAmounts[0];
                    }
                }
            }
        }
        return betAmount;
    }        

    public void updateRequiredForceTokens(int count)
    {
        if (!ActionCards.Instance.isForceTokensAbEnabled())
        {
            return;
        }
        Color color = Color.white;
        // The cost label turns yellow when available tokens don't cover it; this colour is
        // recomputed only here, not when available tokens change.
        if (availableForceTokens < count)
        {
            color = Color.yellow;
        }
        showLog("requiredForceTokensVal = " + requiredForceTokensVal + " : count = " + count);
        if (requiredForceTokensVal != null)
        {
            requiredForceTokensVal.color = color;
            string countStr = string.Empty + count;
            // Counts above 9999 use ConversionUtility's normalized format; smaller counts print in
            // full.
            if (count > 9999)
            {
                countStr = ConversionUtility.getNormalizedNumber(count, 1, 3, true);
            }
            requiredForceTokensVal.text = countStr;
        }
    }

    public void showTotalFCountDisplay(bool toShow)
    {
        showLog("showTotalFCountDisplay : toShow = " + toShow + " : ActionCards.Instance.isForceTokensAbEnabled() = " + ActionCards.Instance.isForceTokensAbEnabled());
        if (!ActionCards.Instance.isForceTokensAbEnabled())
        {
            return;
        }
        totalFCountDisplay.SetActive(toShow);
    }
       
    public void updateForceTokenCount(long count)
    {
        if (!ActionCards.Instance.isForceTokensAbEnabled())
        {
            return;
        }
        // The badge switches to the normalized format from 1000 up, a lower threshold than the
        // cost label.
        string countStr = count > 999 ? ConversionUtility.getNormalizedNumber(count, 1, 3, false) : (string.Empty + count);
        if (totalFCountLabel != null)
        {
            totalFCountLabel.text = countStr;
        }
    }

    public void showForceSideShowButton(bool toShow)
    {
        showLog("showForceSideShowButton : toShow = " + toShow + " : ActionCards.Instance.isForceTokensAbEnabled() = " + ActionCards.Instance.isForceTokensAbEnabled() + " : requiredForceTokens = " + requiredForceTokens);
        if (!ActionCards.Instance.isForceTokensAbEnabled())
        {
            // When the feature is disabled, isForceSideShowBut keeps its previous value.
            return;
        }
        forceSideShowBut.SetActive(toShow);
        if (toShow)
        {
            // Showing the button refreshes the cost label and its colour, since available tokens
            // may have changed since it was last set.
            updateRequiredForceTokens(requiredForceTokens);
        }
        isForceSideShowBut = toShow;
    }

    public int getRequiredForceTokens()
    {
        return requiredForceTokens;
    }

    public void setRequiredForceTokens(int requiredForceTokens)
    {
        this.requiredForceTokens = requiredForceTokens;
        updateRequiredForceTokens(this.requiredForceTokens);
    }

    public long getAvailableForceTokens()
    {
        return availableForceTokens;
    }

    public void setAvailableForceTokens(long availableForceTokens)
    {
        this.availableForceTokens = availableForceTokens;
        // Only the badge is refreshed here; the cost label colour waits for the next
        // required-count update or button show.
        updateForceTokenCount(this.availableForceTokens);
    }

    public int getMaxForceShowsADay()
    {
        return maxForceShowsADay;
    }

    public void setMaxForceShowsADay(int maxForceShowsADay)
    {
        this.maxForceShowsADay = maxForceShowsADay;
    }

    public void setWaitingSeeCardResponse(bool waitingSeeCardResponse)
    {
        this.waitingSeeCardResponse = waitingSeeCardResponse;
    }

    public void gotBottomBarServerResponse(bool gotServerResponse)
    {
        this.gotServerResponse = gotServerResponse;
    }

    public int getForseShowAttempt()
    {
        return forseShowAttempt;
    }

    public void setForseShowAttempt(int forseShowAttempt)
    {
        this.forseShowAttempt = forseShowAttempt;
    }

    public int getShowConfirmPopupMaxCount()
    {
        return showConfirmPopupMaxCount;
    }

    public void setShowConfirmPopupMaxCount(int showConfirmPopupMaxCount)
    {
        this.showConfirmPopupMaxCount = showConfirmPopupMaxCount;
    }

    public int getShowConfirmPopupAttempts()
    {
        return showConfirmPopupMaxAttempts;
    }

    public void setShowConfirmPopupMaxAttempts(int showConfirmPopupMaxAttempts)
    {
        this.showConfirmPopupMaxAttempts = showConfirmPopupMaxAttempts;
    }

    public int getWantForceTokenType()
    {
        return wantForceTokenType;
    }

    public void setWantForceTokenType(int wantForceTokenType)
    {
        this.wantForceTokenType = wantForceTokenType;
    }
    public int getHammerMissCount()
    {
        return hammerMissCount;
    }

    public void setHammerMissCount(int hammerMissCount)
    {
        this.hammerMissCount = hammerMissCount;
    }

    public void setTurnFlag (bool imt) {
        isMyTurn = imt;
    }

    private void showLog(string msg)
    {
        // Prefixes a 12-hour timestamp with milliseconds and the class name.
        ParentController.showLog(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }
}
