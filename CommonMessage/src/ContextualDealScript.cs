/*
 * Shows a contextual deal. setData stores a deal message, downloads the header and top-line images
 * into the popup, and fills the badge, chip and price texts. For gameId 2 it also places the deal
 * button, then shows the popup unless isHidePopup was set. The stored message is shared state that
 * openTracking, closeTracking and buyButtonClick read, so setData is expected to run before them.
 * Every tracking path fills the shared TrackingData instance and sends it through TrackingUtility,
 * while images arrive later through the loadImage coroutine started on this component.
 */
using System;
using System.Collections;
using CommonLibrary;
using UnityEngine;
using UnityEngine.UI;

public class ContextualDealScript : MonoBehaviour
{
    public ContextualDealPopup popup;
    public Button dealBtn;

    [SerializeField]
    private Image chipImage;

    /// <summary>
    /// Null until setData runs; openTracking checks for null, while closeTracking and
    /// buyButtonClick read it directly and so expect setData to have run first.
    /// </summary>
    private CommonMessage.DealContextConfig dealContextmsg;

    /// <summary>
    /// One-shot flag: when true, the next setData skips showing the popup and clears the flag, so
    /// the call after that shows the popup again.
    /// </summary>
    public bool isHidePopup = false;

    private void OnEnable()
    {
        // Runs each time the object is enabled; any exception from the chip lookup is caught, so
        // the image simply keeps its current sprite.
        try
        {
            this.chipImage.sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
        }
        catch (Exception)
        {
        }
    }

    public void setData(CommonMessage.DealContextConfig dealContextmsg)
    {
        this.dealContextmsg = dealContextmsg;

        // The scene index picks a file-name prefix: 6 adds L_, 7 adds GT_, and other scenes add
        // none. With a header of X in scene 6, the URL is the base URL followed by L_X_nur_en.png.
        if (BaseController.Instance.currentSceneIndex == 6)
        {
            downloadAndSetImage(GamePlayConstants.CONTEXTUALDEAL_IMAGE_URL + "L_" + dealContextmsg.header + getImagePostFix(), popup.header);
            downloadAndSetImage(GamePlayConstants.CONTEXTUALDEAL_IMAGE_URL + "L_" + dealContextmsg.message + getImagePostFix(), popup.topline);
        }
        else if (BaseController.Instance.currentSceneIndex == 7)
        {
            downloadAndSetImage(GamePlayConstants.CONTEXTUALDEAL_IMAGE_URL + "GT_" + dealContextmsg.header + getImagePostFix(), popup.header);
            downloadAndSetImage(GamePlayConstants.CONTEXTUALDEAL_IMAGE_URL + "GT_" + dealContextmsg.message + getImagePostFix(), popup.topline);
        }
        else
        {
            downloadAndSetImage(GamePlayConstants.CONTEXTUALDEAL_IMAGE_URL + dealContextmsg.header + getImagePostFix(), popup.header);
            downloadAndSetImage(GamePlayConstants.CONTEXTUALDEAL_IMAGE_URL + dealContextmsg.message + getImagePostFix(), popup.topline);
        }

        // A badge message of "0", compared case-insensitively, hides the tag; any other value is
        // shown with a leading plus, so 20 displays +20.
        if (String.Equals(dealContextmsg.badgeMessage, "0", StringComparison.OrdinalIgnoreCase))
        {
            popup.tag.gameObject.SetActive(false);
        }
        else {
            popup.tag.gameObject.SetActive(true);
            popup.percenttext.text = "+" + dealContextmsg.badgeMessage;
        }

        long dealCash = dealContextmsg.chips;
        
        popup.totalchipstext.text = ConversionUtility.getLocalizedNumber(dealCash);

        // gameId 2 shows offerPrice and other games show price, both prefixed with Rs.
        if (GameData.Instance.gameId == 2)
        {
            popup.amounttext.text = "Rs. " + ConversionUtility.getLocalizedNumber(dealContextmsg.offerPrice);
        }
        else {
            popup.amounttext.text = "Rs. " + ConversionUtility.getLocalizedNumber(dealContextmsg.price);
        }

        // Logged as a first open rather than a button click, so the event name becomes DealLobby
        // or DealGame depending on the scene.
        openTracking(false);

        // Only gameId 2 moves the button. In scene 6 it sits at x 255, half its height plus 11
        // above BOTTOM_END; elsewhere it sits at x 150, half its height plus 15 below TOP_END.
        // Either way its edge stays 11 or 15 units inside that bound.
        if (GameData.Instance.gameId == 2)
        {
            Vector2 dealBtnPos = new Vector2();
            if (BaseController.Instance.currentSceneIndex == 6)
            {
                dealBtnPos.x = 255f;
                dealBtnPos.y = GameData.BOTTOM_END + ((RectTransform)dealBtn.transform).rect.height * 0.5f + 11;
            }
            else
            {
                dealBtnPos.x = 150f;
                dealBtnPos.y = GameData.TOP_END - ((RectTransform)dealBtn.transform).rect.height * 0.5f - 15;
            }

            dealBtn.transform.localPosition = dealBtnPos;
        }

        // pop up Condition
        if (isHidePopup)
        {
            isHidePopup = false;
        }
        else {
            // autoCloser is divided by 1000 before it is passed, so 5000 becomes 5.
            popup.showPopup(dealContextmsg.autoCloser / 1000);
        }
            // Assigned and activated whether or not the popup was shown, so a later
            // dealButtonClick can reopen the popup from this button.
            popup.openClosePoint = dealBtn.gameObject;

            dealBtn.gameObject.SetActive(true);

        // calling purchase initior
        int prodId = dealContextmsg.prodId;
        // Store setup for this deal's product runs at the end of every setData, before any
        // buyButtonClick sends the payment request for the same prodId.
        PaymentUtils.Instance.initializeStorePurchasingSingle(prodId);
    }

    /// <summary>
    /// With isBtnClick false, the event is named by scene (DealLobby for 4, 6 or 8; DealGame for 5,
    /// 7 or 9) and St3 gets prodId; with true, it is named ReopenDeal. St1 and St2 depend on
    /// gameId, and a scene index outside both sets leaves the name unset here.
    /// </summary>
    private void openTracking(bool isBtnClick)
    {
        TrackingData data = TrackingData.Instance;

        if (GameData.Instance.gameId == 2)
        {
            data.setSt1(LocalStorageUtility.getIntValue("contextDealNumber") + string.Empty);
            data.setSt2(RummyGameUtils.Instance.getLastPlayedStake() + string.Empty);
        }
        else if (GameData.Instance.gameId == 1)
        {
            data.setSt2(TeenPattiGameData.Instance.TemplateId + string.Empty);
        }
        else if (GameData.Instance.gameId == 3)
        {
            data.setSt2(PokerGameData.Instance.TemplateId + string.Empty);
        }

        if (dealContextmsg != null)
        {
            data.setValue(dealContextmsg.dealId + string.Empty);
        }

        if (!isBtnClick)
        {
            if (dealContextmsg != null)
            {
                data.setSt3(dealContextmsg.prodId + string.Empty);
            }

            if (BaseController.Instance.currentSceneIndex == 6 || BaseController.Instance.currentSceneIndex == 4 || BaseController.Instance.currentSceneIndex == 8)
            {
                data.setName("DealLobby");
            }

            if (BaseController.Instance.currentSceneIndex == 7 || BaseController.Instance.currentSceneIndex == 5 || BaseController.Instance.currentSceneIndex == 9)
            {
                data.setName("DealGame");
            }
        }
        else {
            data.setName("ReopenDeal");
        }

        TrackingUtility.getInstance().trackAction(data);
    }

    /// <summary>
    /// Logs a DealMinimized event, with the caller's closeType recorded in St3.
    /// </summary>
    public void closeTracking(string closeType)
    {
        TrackingData data = TrackingData.Instance;

        if (GameData.Instance.gameId == 2)
        {
            data.setSt1(LocalStorageUtility.getIntValue("contextDealNumber") + string.Empty);
            data.setSt2(RummyGameUtils.Instance.getLastPlayedStake() + string.Empty);
        }
        else if (GameData.Instance.gameId == 1)
        {
            data.setSt2(TeenPattiGameData.Instance.TemplateId + string.Empty);
        }
        else if (GameData.Instance.gameId == 3)
        {
            data.setSt2(PokerGameData.Instance.TemplateId + string.Empty);
        }

        data.setSt3(closeType + string.Empty);
        data.setName("DealMinimized");
        data.setValue(dealContextmsg.dealId + string.Empty);

        TrackingUtility.getInstance().trackAction(data);
    }

    /// <summary>
    /// Sends the payment request for the stored product, then logs ClickedBuy with the deal counter
    /// and the rummy stake, whatever the gameId.
    /// </summary>
    public void buyButtonClick()
    {
        GamePlayUtils.playButtonClickSound();

        int prodId = dealContextmsg.prodId;

        PaymentUtils.Instance.sendPaymentInitRequest(prodId, false);

        TrackingData data = TrackingData.Instance;

        data.setSt1(LocalStorageUtility.getIntValue("contextDealNumber") + string.Empty);
        data.setSt2(RummyGameUtils.Instance.getLastPlayedStake() + string.Empty);
        data.setSt3(prodId + string.Empty);
        data.setName("ClickedBuy");
        data.setValue(dealContextmsg.dealId + string.Empty);

        TrackingUtility.getInstance().trackAction(data);
    }

    /// <summary>
    /// Logs ReopenDeal, then reopens the popup with 0 as the auto-close value.
    /// </summary>
    public void dealButtonClick()
    {
        openTracking(true);

        GamePlayUtils.playButtonClickSound();

        popup.openClosePoint = dealBtn.gameObject;
        popup.showPopup(0);
    }

    /// <summary>
    /// Always returns _nur_en.png, because the initial .png value is overwritten before the
    /// extension is appended again.
    /// </summary>
    private string getImagePostFix()
    {
        string dealPostfix = ".png";
        string weekend_en = "_nur_en";

        dealPostfix = weekend_en;

        dealPostfix = dealPostfix + ".png";

        return dealPostfix;
    }

    public void downloadAndSetImage(string imageURL, Image image)
    {
        StartCoroutine(loadImage(imageURL, image));
    }

    /// <summary>
    /// Waits for the download; if there is an error, the image keeps its old sprite. On success it
    /// builds a sprite covering the whole texture, with its pivot at the bottom-left, and resizes
    /// the Image to the texture size.
    /// </summary>
    public IEnumerator loadImage(string imageURL, Image image)
    {
        if (!string.IsNullOrEmpty(imageURL))
        {
            WWW www = new WWW(imageURL);
            yield return www;

            if (string.IsNullOrEmpty(www.error))
            {
                Texture2D texture = www.texture;
                Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
                image.sprite = sprite;
                image.SetNativeSize();
            }
        }
    }
}
