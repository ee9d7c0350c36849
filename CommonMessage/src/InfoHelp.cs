/*
 * Fills the game info help popup from the current TableInfo and records when it is shown and
 * closed. On open it picks the help image by whether the table is a variant and resets the scroll
 * view to the top. It then writes the chaal limit, pot limit, a fixed 4 and the ante into the text
 * fields. Both open and close send a tracking event whose value is the player's chip stack, so an
 * AccountDetailResponse must already be stored in GameData.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonMessage;
using TeenpattiMessage;

public class InfoHelp : BasePopup
{
    public ScrollRect scrollRect;
    public Sprite[] helpImg;
    public Image displayImg;
    public Text[] displayText;
    public Image[] chipImg;

    protected override void startPopupOpen()
    {
        base.startPopupOpen();
        TableInfo tableMsg = GameData.Instance.getSocketMessage<TableInfo>();
        if (tableMsg != null)
        {
            if (tableMsg.isVariant)
            {
                // helpImg[1] is used for variant tables and helpImg[0] otherwise. SetNativeSize
                // then resizes the Image to the chosen sprite.
                displayImg.sprite = helpImg[1];
            }
            else
            {
                displayImg.sprite = helpImg[0];
            }
            displayImg.SetNativeSize();
            // A value of 1 is the top of a vertical ScrollRect, so each opening starts at the top.
            scrollRect.verticalNormalizedPosition = 1.0f;
            bool isLimit = false;
            if (tableMsg != null)
            {
                // Limits count only when both are positive. For example, chaalLimit 500 with
                // potLimit 0 shows 'No Limit' for both and hides both chip icons.
                isLimit = (tableMsg.chaalLimit > 0 && tableMsg.potLimit > 0);
            }
            if (!isLimit)
            {
                chipImg[0].gameObject.SetActive(false);
                chipImg[1].gameObject.SetActive(false);
            }
            else
            {
                chipImg[0].gameObject.SetActive(true);
                chipImg[1].gameObject.SetActive(true);
            }
            if (!isLimit)
            {
                displayText[0].text = "No Limit";
                displayText[1].text = "No Limit";
            }
            else
            {
                displayText[0].text = "" + ConversionUtility.getLocalizedNumber(tableMsg.chaalLimit);
                displayText[1].text = "" + ConversionUtility.getLocalizedNumber(tableMsg.potLimit);
            }
            
            // This field always shows 4, whatever the table.
            displayText[2].text = "" + 4;
            displayText[3].text = "" + ConversionUtility.getLocalizedNumber(tableMsg.ante);
        }
        var tarcking = TrackingData.Instance;
        var tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
        if (tableInfo != null)
        {
            // St1 is the table id and the game number joined by '_'. It is left unset when no
            // TableInfo is stored.
            tarcking.setSt1(tableInfo.tableID + "_" + GameParentController.Instance.getGameNumber());
        }
        tarcking.setSt2(string.Empty);
        tarcking.setSt3(string.Empty);
        tarcking.setName("TeenPattiInfoShown");
        var accountDetails = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        var balance = accountDetails.chipsStck.ToString();
        tarcking.setValue(balance);
        TrackingUtility.getInstance().trackAction(tarcking);
    }

     protected override void onCloseComplete()
     {
        base.onCloseComplete();
        var tarcking = TrackingData.Instance;
        var tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
        if (tableInfo != null)
        {
            tarcking.setSt1(tableInfo.tableID + "_" + GameParentController.Instance.getGameNumber());
        }
        tarcking.setSt2(string.Empty);
        // 'Manual' in St3 sets the close event apart from the shown event, whose St3 is empty.
        tarcking.setSt3("Manual");
        tarcking.setName("TeenPattiInfoClosed");
        var accountDetails = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        var balance = accountDetails.chipsStck.ToString();
        tarcking.setValue(balance);
        TrackingUtility.getInstance().trackAction(tarcking);
    }

	protected override void popupClosed(CloseType closeType) {

    }
}
