/*
 * Info popup for a poker table. On opening it shows the first help image and fills four labels
 * from the cached TableInfo: maximum buy-in, minimum buy-in, jackpot and twice the jackpot. On
 * open and on close it sends a tracking event with the table and game ids and the player's chip
 * stack. isAnimating is true from the start of opening until it completes, and from popupClosed
 * until the close completes. onAppResume hides the popup if the app resumes inside either window.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class PokerInfoHelp : BasePopup
{
    public ScrollRect scrollRect;

    public Sprite[] helpImg;
    public Image displayImg;
    public Text[] displayText;
   
    public Image[] chipImg; 
    private bool isAnimating;

    protected override void startPopupOpen()
    {
        isAnimating = true;
        base.startPopupOpen();
        displayImg.sprite = helpImg[0];
        displayImg.SetNativeSize();

        // The labels are filled only when TableInfo is cached; otherwise they keep their previous
        // text.
        PokerMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<PokerMessage.TableInfo>();
        if (tableInfo != null)
        {
            // Scrolls the help content back to the top each time it opens.
            scrollRect.verticalNormalizedPosition = 1;
            displayText[0].text = PokerGameData.getFormattedAmountString(tableInfo.maxBuyin, 999);
            displayText[1].text = PokerGameData.getFormattedAmountString(tableInfo.minBuyin, 999);
            displayText[2].text = PokerGameData.getFormattedAmountString(tableInfo.jackpotValue, 999);
            displayText[3].text = PokerGameData.getFormattedAmountString(2 * tableInfo.jackpotValue, 999);
        }
        TrackingData trackingData = TrackingData.Instance;
        PokerMessage.TableInfo tableInfo1 = GameData.Instance.getSocketMessage<PokerMessage.TableInfo>();
        if (tableInfo1 != null)
        {
            PokerMessage.GameSetup gameSetup = GameData.Instance.getSocketMessage<PokerMessage.GameSetup>();
            long myTableId = 0;
            if (gameSetup != null)
            {
                myTableId = gameSetup.gameId;
            }
            // St1 is tableID and gameId joined by an underscore, with 0 for the game id when no
            // GameSetup is cached, e.g. 12_0.
            trackingData.setSt1(tableInfo1.tableID + "_" + myTableId);
        }
        trackingData.setSt2(string.Empty);
        trackingData.setSt3(string.Empty);
        trackingData.setName("PokerInfoShown");
        CommonMessage.AccountDetailResponse accountDetailResponse = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
        string tableValueSlab = accountDetailResponse.chipsStck.ToString();
        trackingData.setValue(tableValueSlab);
        TrackingUtility.getInstance().trackAction(trackingData);
    }

    protected override void onCloseComplete()
    {
        isAnimating = false;
        base.onCloseComplete();
        TrackingData trackingData = TrackingData.Instance;
        PokerMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<PokerMessage.TableInfo>();
        if (tableInfo != null)
        {
            PokerMessage.GameSetup gameSetup = GameData.Instance.getSocketMessage<PokerMessage.GameSetup>();
            long myTableId = 0;
            if (gameSetup != null)
            {
                myTableId = gameSetup.gameId;
            }
            trackingData.setSt1(tableInfo.tableID + "_" + myTableId);
        }
        trackingData.setSt2(string.Empty);
        trackingData.setSt3("Manual");
        trackingData.setName("PokerInfoClosed");
        CommonMessage.AccountDetailResponse accountDetailResponse = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
        string tableValueSlab = accountDetailResponse.chipsStck.ToString();
        trackingData.setValue(tableValueSlab);
        TrackingUtility.getInstance().trackAction(trackingData);
    }

    /// <summary>
    /// Overrides without calling the base method, so this close step only sets the flag.
    /// </summary>
    protected override void popupClosed(CloseType closeType)
    {
        isAnimating = true;
    }

    public override void onAppResume()
    {
        if (isAnimating)
        {
            gameObject.SetActive(false);
        }
    }

    protected override void onOpenComplete()
    {
        isAnimating = false;
    }
}
