/*
 * Holds Teen Patti variation state for the table scene and exposes it through the static instance
 * set in Awake. It decides whether variation features are on and shows either the variation choice
 * popup to the dealer or a waiting animation on the dealer's player view. It also drives the
 * variation indicator. In addition, it keeps copies of the joker card lists, places jokers among
 * open cards, maps variation types to display names and counts per-player showings of the help
 * info in local storage.
 */
using TeenpattiMessage;
using UnityEngine;
using CommonMessage;
using UnityEngine.UI;
using System.Collections.Generic;
using CommonLibrary;
using System;
using DG.Tweening;

public class Variation : MonoBehaviour
{
	static Variation() {
	}

    private readonly string CLASSNAME = "Variation";

    private Variation() {
    }

    /// <summary>
    /// Set by Awake to the most recent instance; other classes, such as VariationIndicatorScript,
    /// read it directly.
    /// </summary>
    public static Variation instance;

	void Awake ()
    {
        instance = this;
        
	}

    #region "Private Variables"
    private TemplateDetailResponse templateDetailResponse;
    #endregion

    #region "Public Objects"
    public GameObject showVariationPopup;    
    public GameObject variationIndicator;
    #endregion
 
    /// <summary>
    /// Returns true when the lobby item list contains id 9. It returns false again when the current
    /// scene index is 5 and the stored table has a privateTableCode of 0 or more. Any exception
    /// also makes it return false.
    /// </summary>
    public bool isVariationsAbEnabled()
    {
        try
        {
            bool isABEnabled = false;
            LobbyItemList lobbyMessage = GameData.Instance.getSocketMessage<LobbyItemList>();
            if (lobbyMessage != null)
            {
                var lobbyDataList = lobbyMessage.itemId;
                int index = lobbyDataList.IndexOf(9);
                if (index != -1)
                {
                    isABEnabled = true;
                }
            }

            bool _isPrivateTable = (BaseController.Instance.currentSceneIndex == 5);

            var tableMsg = GameData.Instance.getSocketMessage<TableInfo>();

            if (tableMsg != null && tableMsg.privateTableCode >= 0 && _isPrivateTable)
            {
                isABEnabled = false;
            }
            return isABEnabled;
        }
        catch (Exception)
        {
        }
        return false;
    }
   
    public void showSelectVariationPopup( bool isVisible, TemplateDetailResponse templateDetailResponse,  long timeoutVal)
    {
        showLog("JJJJJJJJ  showSelectVariationPopup : isVisible = " + isVisible + " : templateDetailResponse = " +  templateDetailResponse
            + " : timeoutVal = " + timeoutVal);
        List<int> variationList = null;
        int variationListSize = 0;
        if(templateDetailResponse != null)
        {
            variationList = templateDetailResponse.variationList;
            if (variationList != null)
            {
                variationListSize = variationList.Count;
            }
        }
        showLog("JJJJJJJJ  showSelectVariationPopup : variationList = " + variationList + " : variationListSize = " + variationListSize);
        // The popup opens only for a visible request with a non-empty list. A visible request with
        // an empty or missing list changes nothing, and isVisible false hides the popup.
        if ( isVisible  && variationList != null && variationListSize > 0)
        {
            showVariationPopup.SetActive(true);
            SelectVariationPopup variationPopup = showVariationPopup.GetComponent<SelectVariationPopup>();
            showLog("JJJJJJJJ  showSelectVariationPopup : variationPopup = " + variationPopup);
            long timeOut = timeoutVal;
            variationPopup.setData(templateDetailResponse, timeOut);
            variationPopup.openPoup();
        }
        if (!isVisible)
        {
            if (showVariationPopup != null)
            {
                showVariationPopup.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The click listener is added only when variations are enabled. The indicator is then asked to
    /// hide, which showVariationIndicator also does only when variations are enabled.
    /// </summary>
    public void attachVariationIndicator()
    {
        if (isVariationsAbEnabled())
        {
            if (variationIndicator != null)
            {
                Button btn = variationIndicator.GetComponent<Button>();
                if (btn != null)
                {
                    btn.onClick.AddListener(() =>
                    {
                        this.showInfoPopup();
                    });
                }
            }
        }
        this.showVariationIndicator(false, 0, false);
    }

    /// <summary>
    /// Does nothing when variations are off; it expects variationIndicator to carry a
    /// VariationIndicatorScript.
    /// </summary>
    public void showVariationIndicator(bool toShow, int type,  bool doAnimate)
    {
        VariationIndicatorScript vaVariationIndicatorScript = variationIndicator.GetComponent<VariationIndicatorScript>();
        showLog("showVariationIndicator : toShow = " + toShow + " : type = " + type +
            " : doAnimate = " + doAnimate + " : isVariationsAbEnabled() = " + isVariationsAbEnabled());
        if(this.isVariationsAbEnabled()){
            vaVariationIndicatorScript.showIndicator(toShow, type, doAnimate);
        }
    }

    /// <summary>
    /// Uses the given view if there is one, otherwise the dealer view cached by the last
    /// handleVariationSelection call.
    /// </summary>
    public void showSelectingVariationAnim(bool toShow, PlayerView pv)
    {
        if (pv != null)
        {
            pv.showSelectingVariationAnim(toShow);
        }else if (playerView != null)
        {
            playerView.showSelectingVariationAnim(toShow);
        }
    }

    private PlayerView playerView;
    private List<string> jokerCardsData = null;
    private List<string> jokersInHandCardsData = null;
    private TemplateDetailResponse selectedVariantTemplateDetail;    
    /// <summary>
    /// Caches the dealer view and fills a missing selected template from the table's templateId. It
    /// then shows the choice popup if this player is the dealer, or otherwise the waiting animation
    /// on the dealer's view.
    /// </summary>
    public void handleVariationSelection(long currentDealerId, long playerID, PlayerView deladerPlayerView, long timeout)
    {
        playerView = deladerPlayerView;
        if (TeenPattiGameData.Instance.selectedVariationTemplate == null)
        {
            Debug.LogError("=====NO TEMPLATE====");
            TableInfo tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
            if (tableInfo != null)
            {
                int currentTemplateID = tableInfo.templateId;
                var selTemplate = getSelectedVariationTemplate(currentTemplateID);
                TeenPattiGameData.Instance.selectedVariationTemplate = selTemplate;
            }
        }

        TemplateDetailResponse selectedVariationTemplate = TeenPattiGameData.Instance.selectedVariationTemplate;

        showLog("handleVariationSelection : playerView = " + playerView + 
            " : templateDetailResponse = " + selectedVariationTemplate);

        if (currentDealerId == playerID)
        {
            showSelectVariationPopup(true, selectedVariationTemplate, timeout);
        }
        else if (deladerPlayerView != null)
        {
            showSelectingVariationAnim(true, deladerPlayerView);
        }
    }

    /// <summary>
    /// Scans all stored templates in order. If several share the id, the last one wins, and null is
    /// returned when none match. A GetAllTemplateResponse must already be stored.
    /// </summary>
    public TemplateDetailResponse getSelectedVariationTemplate(int templateId)
    {
        TemplateDetailResponse selectedTemplateDetailResponse = null;
        var allTemplateDetailResponse = GameData.Instance.getSocketMessage<GetAllTemplateResponse>();
        var allTemplates = allTemplateDetailResponse.getAllTemplate;
        if (allTemplates != null)
        {
            int size = allTemplates.Count;
            for (int i = 0; i < size; i++)
            {
                TemplateDetailResponse templateDetailResponse = allTemplates[i];
                if (templateDetailResponse != null)
                {
                    int id = templateDetailResponse.templateID;
                    if (id == templateId)
                    {
                        selectedTemplateDetailResponse = templateDetailResponse;
                    }
                }
            }
        }
        return selectedTemplateDetailResponse;
    }

    public int getHelpInfoShowCount()
    {
        var key = "helpInfoShownCount" + UserData.Instance.playerID;
        var countVal = LocalStorageUtility.getIntValue(key);
        return countVal;
    }
    /// <summary>
    /// Counts up only while the new count stays within GamePlayPopup.variantInfoCount, e.g. with a
    /// maximum of 3 the stored value stops at 3. The key includes the player id, so each player has
    /// a separate count.
    /// </summary>
    public void updateHelpInfoShowCount()
    {
        var key = "helpInfoShownCount" + UserData.Instance.playerID;
        var count = LocalStorageUtility.getIntValue(key) + 1;
        GamePlayPopup staticMessge = GameData.Instance.getSocketMessage<GamePlayPopup>();
        var maxCount = staticMessge.variantInfoCount;
        if (count <= maxCount)
        {
            LocalStorageUtility.storeLocally(key, count);
        }
    }

    public List<string> getJokerCards()
    {
        return jokerCardsData;
    }

    public List<string> getJokersInHandCards()
    {
        return jokersInHandCardsData;
    }

    /// <summary>
    /// Non-null lists are copied, so later changes to the caller's lists do not alter the stored
    /// data. A null list is stored as null. The getters above return the stored lists themselves.
    /// </summary>
    public void setJokerCards(List<string> jokerCards, List<string> jokersInHandCards)
    {
        showLog("#### setJokerCards : jokerCards = " + ConversionUtility.stringListToString(jokerCards) +
            " : jokersInHandCards = " + ConversionUtility.stringListToString(jokersInHandCards));
        if(jokerCards != null)
        {
            jokerCardsData = new List<string>(jokerCards);
        }else
        {
            jokerCardsData = jokerCards;
        }
        showLog("#### setJokerCards : this.jokerCardsData = " + 
            ConversionUtility.stringListToString(jokerCardsData));
        if (jokersInHandCards != null)
        {
            jokersInHandCardsData = new List<string>(jokersInHandCards);
        }
        else
        {
            jokersInHandCardsData = jokersInHandCards;
        }
        showLog("#### setJokerCards : this.jokersInHandCardsData = " +
            ConversionUtility.stringListToString(jokersInHandCardsData));
    }

    /// <summary>
    /// Builds three slots. An open card that is also a joker keeps its position, and each remaining
    /// slot takes the next unused joker in order. For example, open [A, B, C] with jokers [C, X, Y]
    /// gives [X, Y, C]. jokerCards is changed, because used entries are removed. It expects three
    /// open cards and enough jokers to fill every unmatched slot.
    /// </summary>
    public string[] getJokerCardsArray(List<string> openCardsData, List<string> jokerCards)
    {
        string[] toAddCards = new string[3];
        for (int i = 0; i < openCardsData.Count; i++)
        {
            int index = jokerCards.IndexOf(openCardsData[i]);
            if (index != -1)
            {
                toAddCards[i] = jokerCards[index];
                jokerCards.RemoveAt(index);
            }
            else
            {
                toAddCards[i] = string.Empty;
            }
        }
        for (int i = 0; i < toAddCards.Length; i++)
        {
            if (toAddCards[i].Equals(string.Empty))
            {
                toAddCards[i] = jokerCards[0];
                jokerCards.RemoveAt(0);
            }
        }
        return toAddCards;
    }

    /// <summary>
    /// Returns false for a null or empty list, or when cardIdStr is not in the list.
    /// </summary>
    public bool isThisAJokerCard(List<string> jokersInHandCards, string cardIdStr)
    {
        bool isThisAJokerCard = false;
        int index = -1;
        if (jokersInHandCards != null && jokersInHandCards.Count > 0)
        {
            index = jokersInHandCards.IndexOf(cardIdStr);
        }
        if (index != -1)
        {
            isThisAJokerCard = true;
        }
        return isThisAJokerCard;
    }

    /// <summary>
    /// Types 1 to 7 have names; any other type gives an empty string.
    /// </summary>
    public string getVariationName(int variationType)
    {
        var varName = string.Empty;
        switch (variationType)
        {
            case 1:
                varName = "MUFLISS";
                break;
            case 2:
                varName = "LOWEST JOKER";
                break;
            case 3:
                varName = "AK47";
                break;
            case 4:
                varName = "10x BOOT";
                break;
            case 5:
                varName = "HUKUM";
                break;
            case 6:
                varName = "Royal Teen Patti";
                break;
            case 7:
                varName = "HIGHEST JOKER";
                break;
        }
        return varName;
    }

    public TemplateDetailResponse getSelectedVariantTemplateDetail()
    {
        return selectedVariantTemplateDetail;
    }

    public void setSelectedVariantTemplateDetail(TemplateDetailResponse selectedVariantTemplateDetail)
    {
        this.selectedVariantTemplateDetail = selectedVariantTemplateDetail;
    }

    public void showInfoPopup()
    {
        // The info popup opens only when the parent controller is a TeenpattiGameController; the
        // click sound plays in either case.
        TeenpattiGameController gcTP = ParentController.Instance as TeenpattiGameController;
        if (gcTP != null)
        {
            gcTP.showInfoPopup();
        }
        AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK);
    }

    /// <summary>
    /// Has an empty body, so the showLog calls in this class produce no output.
    /// </summary>
    private void showLog(string msg)
    {
    }
}
