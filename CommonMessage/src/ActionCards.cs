/*
 * Keeps the player's force-token state for the game table and forwards it to one
 * ForceTokensDisplay, as a singleton reached through Instance. init stores the display, then
 * updateData pulls the latest cached socket messages from GameData (account details, table info,
 * force-token details) and pushes the values through the setters. Almost every public method first
 * checks isForceTokensAbEnabled and that a display is attached; if either fails, the call does
 * nothing. isRunningLowOnForceTokens and the per-player attempt counter in local storage read the
 * same cached messages directly rather than the display.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using System.Timers;
using DG.Tweening;
using CommonLibrary;

public sealed class ActionCards
{
    /// <summary>
    /// Created eagerly when the type is initialised; the private constructor leaves Instance as the
    /// only way to reach it.
    /// </summary>
    static readonly ActionCards instance =new ActionCards();
    /// <summary>
    /// Holds the runtime type name, "ActionCards", which showLog puts in front of every log line.
    /// </summary>
    private readonly string CLASSNAME;
    /// <summary>
    /// Both counts stay at -1 until setRequiredForceTokens or setAvailableForceTokens is first
    /// called.
    /// </summary>
    int requiredForceTokens = -1;
    long availableForceTokens = -1;
    ForceTokensDisplay forceTokensDisplay;
    bool isMyTurn;

    public const string PTYPE_BONUS = "pTypeBonus";
    public const string PTYPE_FORCE_SHOW = "pTypeForceShow";

    public const string PTYPE_FORCE_CARD_USE_CONFIRM = "pTypeForceCardUseConfirm";

    public const string PTYPE_OUT_OF_FORCE_TOKENS = "pTypeOutOfForceTokens";

    public const string PTYPE_OUT_OF_FORCE_TOKENS_FS = "pTypeOutOfForceTokensFS";

    public const string PTYPE_WANT_FORCE_TOKENS = "pTypeWantForceTokens";
    public const string PTYPE_RUNNING_LOW_TOKENS = "pTypeRunningLowTokens";

    /// <summary>
    /// Prefix of the local storage key; the player ID is appended, so each player on a device keeps
    /// a separate attempt count.
    /// </summary>
    public const string FORCE_SIDE_SHOW_ATTEMPTS = "forceSideShowAttempts";

    ActionCards()
    {
        CLASSNAME = GetType().Name;
    }

    public static ActionCards Instance
    {
        get
        {
            return instance;
        }
    }

    public void init(ForceTokensDisplay forceTokensDisplay)
    {
        initForceSideShowDisplay(forceTokensDisplay);
    }

    /// <summary>
    /// The display must be stored before updateData runs, because every setter that updateData
    /// calls forwards to this field. With a null display, updateData is skipped and only the gated
    /// showTotalFCountDisplay call remains, which then does nothing.
    /// </summary>
    void initForceSideShowDisplay(ForceTokensDisplay forceTokensDisplay)
    {
        this.forceTokensDisplay = forceTokensDisplay;
        if (this.forceTokensDisplay != null)
        {
            forceTokensDisplay = this.forceTokensDisplay.gameObject.GetComponent<ForceTokensDisplay>();
            updateData();
        }

        // Runs whether or not a display was given; its own checks make it a no-op when the feature
        // is off or the display is null.
        showTotalFCountDisplay(true);
    }

    public void codeForForceSideShow()
    {
        if (forceTokensDisplay != null)
        {
            forceTokensDisplay.codeForForceSideShow();
        }
    }

    public void showTotalFCountDisplay(bool toShow)
    {
        if (isForceTokensAbEnabled() == false)
        {
            return;
        }
        if (forceTokensDisplay != null)
        {
            forceTokensDisplay.showTotalFCountDisplay(toShow);
        }
    }

    public void showForceSideShowButton(bool toShow)
    {
        showLog("showForceSideShowButton : toShow = " + toShow + " : isForceTokensAbEnabled() = " + isForceTokensAbEnabled() + " : forceTokensDisplay = " + forceTokensDisplay);
        if (isForceTokensAbEnabled() == false)
        {
            return;
        }
        if (forceTokensDisplay != null)
        {
            forceTokensDisplay.showForceSideShowButton(toShow);
        }
    }

    public void showForceCardUseConfirmPopup(bool isVisible)
    {
        if (isForceTokensAbEnabled() == false)
        {
            return;
        }
        if (forceTokensDisplay != null)
        {
            forceTokensDisplay.showForceCardUseConfirmPopup(isVisible);
        }
    }

    public void showPopup(string popupType, bool toShow)
    {
        // Uses the game-table free-chips request type as the default reqType.
        showPopup(popupType, toShow, GamePlayConstants.EARN_CHIPS_FREE_CHIPS_GAMETABLE);
    }

    public void showPopup(string popupType, bool toShow, int reqType)
    {
        if (isForceTokensAbEnabled() == false)
        {
            return;
        }

        if (forceTokensDisplay != null)
        {
            forceTokensDisplay.showPopup(popupType, toShow, reqType);
        }
    }

    /// <summary>
    /// Re-reads the cached ABFeatures message on every call, so the result changes as soon as a new
    /// message arrives; with no message the feature counts as off.
    /// </summary>
    public bool isForceTokensAbEnabled()
    {
        bool foundTokensAB = false;
        CommonMessage.ABFeatures absMessage = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
        if (absMessage != null && absMessage.showForceToken == true)
        {
            foundTokensAB = true;
        }
        return foundTokensAB;
    }

    /// <summary>
    /// Each message is applied only if GameData currently holds it, so a missing message leaves the
    /// earlier value on the display untouched.
    /// </summary>
    public void updateData()
    {
        if (isForceTokensAbEnabled() == true)
        {
            CommonMessage.AccountDetailResponse adr = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
            if (adr != null)
            {
                setAvailableForceTokens(adr.forceToken);
            }

            TeenpattiMessage.TableInfo table = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();
            if (table != null)
            {
                setRequiredForceTokens(table.forceToken);
            }

            CommonMessage.ForceTokenDetails ftd = GameData.Instance.getSocketMessage<CommonMessage.ForceTokenDetails>();
            if (ftd != null)
            {
                showLog("************************ updateData : ftd = " + ftd + " : ftd.forceCardpopupcount = " + ftd.forceCardpopupcount);
                setMaxForceShowsADay(ftd.maxTimesTokenUsed);
                setForseShowAttempt(ftd.forceTokenUsed);
                setShowConfirmPopupMaxAttempts(ftd.forceCardpopupcount);
                setWantForceTokenType(ftd.wantforcetokentype);
            }
        }
    }

    public int getRequiredForceTokens()
    {
        return requiredForceTokens;
    }

    public long getAvailableForceTokens()
    {
        return availableForceTokens;
    }

    public void setRequiredForceTokens(int requiredForceTokens)
    {
        // The field is written before the feature check, so getRequiredForceTokens returns the new
        // value even when the feature is off.
        this.requiredForceTokens = requiredForceTokens;
        if (isForceTokensAbEnabled() == true)
        {
            if (forceTokensDisplay != null)
            {
                forceTokensDisplay.setRequiredForceTokens(requiredForceTokens);
            }
        }
    }

    public void setAvailableForceTokens(long availableForceTokens)
    {
        // As with the required count, the field updates whether or not the display is told.
        this.availableForceTokens = availableForceTokens;
        if (isForceTokensAbEnabled() == true)
        {
            if (forceTokensDisplay != null)
            {
                forceTokensDisplay.setAvailableForceTokens(availableForceTokens);
            }
        }
    }

    public void setMaxForceShowsADay(int maxForceShowsADay)
    {
        if (isForceTokensAbEnabled() == true)
        {
            if (forceTokensDisplay != null)
            {
                forceTokensDisplay.setMaxForceShowsADay(maxForceShowsADay);
            }
        }
    }

    public void setWaitingSeeCardResponse(bool waitingSeeCardResponse)
    {
        if (isForceTokensAbEnabled() == true)
        {
            if (forceTokensDisplay != null)
            {
                forceTokensDisplay.setWaitingSeeCardResponse(waitingSeeCardResponse);
            }
        }
    }

    public void gotBottomBarServerResponse(bool gotServerResponse)
    {
        if (isForceTokensAbEnabled() == true)
        {
            if (forceTokensDisplay != null)
            {
                forceTokensDisplay.gotBottomBarServerResponse(gotServerResponse);
            }
        }
    }

    public void setForseShowAttempt(int forseShowAttempt)
    {
        if (isForceTokensAbEnabled() == true)
        {
            if (forceTokensDisplay != null)
            {
                int currentForceShow = forceTokensDisplay.getForseShowAttempt();
                // Only raises the shown count: if the display holds 2, an incoming 1 is ignored
                // and an incoming 3 is applied.
                if (currentForceShow < forseShowAttempt)
                {
                    forceTokensDisplay.setForseShowAttempt(forseShowAttempt);
                }
            }
        }
    }

    public void setShowConfirmPopupMaxAttempts(int showConfirmPopupAttempts)
    {
        if (isForceTokensAbEnabled() == true)
        {
            if (forceTokensDisplay != null)
            {
                forceTokensDisplay.setShowConfirmPopupMaxAttempts(showConfirmPopupAttempts);
            }
        }
    }

    public void doForceSideShow()
    {
        if (isForceTokensAbEnabled() == true)
        {
            if (forceTokensDisplay != null)
            {
                forceTokensDisplay.doForceSideShow();
            }
        }
    }

    public void setWantForceTokenType(int wantForceTokenType)
    {
        if (isForceTokensAbEnabled() == true)
        {
            if (forceTokensDisplay != null)
            {
                forceTokensDisplay.setWantForceTokenType(wantForceTokenType);
            }
        }
    }

    public int getUserForceSideShowAttempts()
    {
        // Reads the same per-player key that updateUserForceSideShowAttempts writes.
        string key = FORCE_SIDE_SHOW_ATTEMPTS + UserData.Instance.playerID;
        return LocalStorageUtility.getIntValue(key);
    }

    public void updateUserForceSideShowAttempts()
    {
        string key = FORCE_SIDE_SHOW_ATTEMPTS + UserData.Instance.playerID;

        int currentForceSideShow = LocalStorageUtility.getIntValue(key);
        currentForceSideShow = currentForceSideShow + 1;
        // A missing message counts as a limit of zero, as in isRunningLowOnForceTokens.
        CommonMessage.ForceTokenDetails forceTokenDetails = GameData.Instance.getSocketMessage<CommonMessage.ForceTokenDetails>();

        long max_f = forceTokenDetails != null ? forceTokenDetails.forceCardpopupcount : 0;
        // The count is capped at forceCardpopupcount: with 2 stored and a limit of 3, 3 is saved;
        // the next call computes 4, which is not saved, so the value stays 3.
        if (currentForceSideShow <= max_f)
        {
            LocalStorageUtility.storeLocally(key, currentForceSideShow);
        }
    }

    /// <summary>
    /// Low means the tokens needed for forceTokensRunningLow uses exceed the balance, e.g. 3 uses
    /// at a cost of 5 needs 15, and a balance of 12 gives true. A missing details or table message
    /// makes the product 0, so a non-negative balance then gives false.
    /// </summary>
    public bool isRunningLowOnForceTokens()
    {
        bool runningLow = false;
        CommonMessage.ForceTokenDetails forceTokenDetails = GameData.Instance.getSocketMessage<CommonMessage.ForceTokenDetails>();
        long forceTokensRunningLow = 0;
        if (forceTokenDetails != null)
        {
            forceTokensRunningLow = forceTokenDetails.forceTokensRunningLow;
        }

        TeenpattiMessage.TableInfo table = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();
        long forceTokenCost = 0;
        if (table != null)
        {
            forceTokenCost = table.forceToken;
        }

        CommonMessage.AccountDetailResponse adr = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
        long playerForceTokenBalance = 0;
        if (adr != null)
        {
            playerForceTokenBalance = adr.forceToken;
        }

        if (forceTokensRunningLow * forceTokenCost > playerForceTokenBalance)
        {
            runningLow = true;
        }

        return runningLow;
    }

    /// <summary>
    /// Unlike the other setters, this one is not gated by the feature check, so the display always
    /// gets the turn state.
    /// </summary>
    public void setTurnFlag(bool imt)
    {
        isMyTurn = imt;

        if (forceTokensDisplay != null)
        {
            forceTokensDisplay.setTurnFlag(imt);
        }
    }
    public void getMoreButtonShowCheck(bool amILoser)
    {
        showLog("getMoreButtonShowCheck : 1 : ActionCards.getInstance().isForceTokensAbEnabled() = " + ActionCards.Instance.isForceTokensAbEnabled());
    }

    /// <summary>
    /// Timestamps use 12-hour time with milliseconds and an AM/PM marker.
    /// </summary>
    private void showLog(string msg)
    {
        ParentController.showLog(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }
}
