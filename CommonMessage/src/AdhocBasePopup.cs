/*
 * Shows a server-sent ad-hoc message as a popup. When the popup opens it reads the latest
 * AdhocMessageResponse from GameData, fills up to two buttons and downloads the message image
 * through PlayerImageDataMono. Each button click plays a sound and carries out the action the
 * response names: open a link, open the app's store page, request the payment shop or request a
 * variation boot. A tracking event follows each click. Loading, responding and closing each send
 * their own event through TrackingData.Instance, whose fields are set one by one before
 * trackAction is called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CommonMessage;

public class AdhocBasePopup : BasePopup
{
    /// <summary>
    /// Kept from the last setAdhocData call so that ButtonClicked can later read action and
    /// strRedirect.
    /// </summary>
    private CommonMessage.AdhocMessageResponse adhocResponce;
    public Image adHocImage;
    public Button btn1;
    public Button btn2;
    public PlayerImageDataMono playerData;
    public GameObject targetAnim;
    /// <summary>
    /// Button positions are recorded once, on the first setAdhocData call, so that every later call
    /// can undo the centring of a single visible button.
    /// </summary>
    private Vector3 btn1StartPos;
    private Vector3 btn2StartPos;
    private bool btnStartPosSaved;
    void Start()
    {
        // Points the inherited openClosePoint at the animated child object.
        openClosePoint = targetAnim.gameObject;
    }

    protected override void startPopupOpen()
    {
        base.startPopupOpen();
        // This local hides the field, which is set inside setAdhocData. Nothing is filled or
        // tracked when no response has arrived.
        var adhocResponce = GameData.Instance.getSocketMessage<AdhocMessageResponse>();
        if (adhocResponce != null)
        {
            setAdhocData(adhocResponce);
            trackAdhocData(adhocResponce.image);
        }
    }

    public void setAdhocData(AdhocMessageResponse adhocResponce)
    {
        this.adhocResponce = adhocResponce;
        string button1 = string.Empty;
        string button2 = string.Empty;
        // 'na' marks an absent label. A label is split on '_' and its second part is shown with a
        // capital first letter, e.g. "news_install" gives "Install". A label without '_' has no
        // second part, so index 1 is out of range.
        if (adhocResponce.label1 != "na")
        {
            string[] tempStr1 = adhocResponce.label1.Split('_');
            button1 = UppercaseFirst(tempStr1[1]);
        }
        if (adhocResponce.label2 != "na")
        {
            string[] tempStr2 = adhocResponce.label2.Split('_');
            button2 = UppercaseFirst(tempStr2[1]);
        }
        btn1.GetComponentInChildren<Text>().text = button1;
        btn2.GetComponentInChildren<Text>().text = button2;
        // Cleared first so that reopening the popup with a new response does not stack handlers
        // from the previous one.
        btn1.onClick.RemoveAllListeners();
        btn2.onClick.RemoveAllListeners();
        btn1.onClick.AddListener(() =>
        {
            this.ButtonClicked(adhocResponce.button1.ToLower());
        });
        btn2.onClick.AddListener(() =>
        {
            this.ButtonClicked(adhocResponce.button2.ToLower());
        });
        if (!btnStartPosSaved)
        {
            btn1StartPos = btn1.transform.localPosition;
            btn2StartPos = btn2.transform.localPosition;
            btnStartPosSaved = true;
        }
        btn1.gameObject.SetActive(true);
        btn2.gameObject.SetActive(true);
        // The saved positions are restored before any hiding, otherwise a button centred for an
        // earlier one-button message would stay at x = 0.
        btn1.transform.localPosition = btn1StartPos;
        btn2.transform.localPosition = btn2StartPos;
        // When one action is 'na', that button is hidden and the other is moved to x = 0, centring
        // it. These checks read the action fields, not the labels checked above.
        if (adhocResponce.button2.Equals("na"))
        {
            btn2.gameObject.SetActive(false);
            Vector2 temp = btn1.transform.localPosition;
            temp.x = 0;
            btn1.transform.localPosition = temp;
        }
        if (adhocResponce.button1.Equals("na"))
        {
            btn1.gameObject.SetActive(false);
            Vector2 temp = btn2.transform.localPosition;
            temp.x = 0;
            btn2.transform.localPosition = temp;
        }
        // The image is cached in the 'Adhoc' folder with a fixed '_nur_en.png' suffix, e.g. image
        // "promo" becomes "promo_nur_en.png", appended to ADHOC_IMAGE_URL.
        string gameName = GamePlayConstants.ADHOC_IMAGE_URL + '/' + adhocResponce.image + "_nur_en.png";
        playerData.makedownload(gameName, adhocResponce.image + "_nur_en.png", "Adhoc", adHocImage);
    }

    public void openAnimation()
    {
        showPopup();
    }

    /// <summary>
    /// Action names arrive lower-cased from setAdhocData. 'okay' is not part of the else-if chain
    /// that follows, so it reaches the final else and only hides the popup. Tracking runs after
    /// every branch.
    /// </summary>
    private void ButtonClicked(string actionName)
    {
        GamePlayUtils.playButtonClickSound();
        if (actionName.Equals("okay"))
        {

        }
        if (actionName.Equals("news_details"))
        {
           
        }
        else if (actionName.Equals("news_install"))
        {
            hidePopup();
            // Opens the URL carried in the response's action field.
            Application.OpenURL(adhocResponce.action);
        }
        else if (actionName.Equals("news_update"))
        {
            hidePopup();
            // Application.identifier is this app's own package name, so the store page opened is
            // the one for this app.
            string packageName = Application.identifier;
            // The https page is opened only if the market: call throws.
            try
            {
                this.openUrl("market://details?id=" + packageName);
            }
            catch (Exception)
            {
                this.openUrl("https://play.google.com/store/apps/details?id=" + packageName);
            }
        }
        else if (actionName.Equals("news_continue"))
        {
            // strRedirect picks the follow-up: 'store' requests the payment shop and 'VAR' asks
            // for a variation boot. Any other value only hides the popup.
            if (adhocResponce.strRedirect.Equals("TL"))
            {
               
            }
            else if (adhocResponce.strRedirect.Equals("store"))
            {
                this.sendPaymentShopReq();
            }
            else if (adhocResponce.strRedirect.Equals("VAR"))
            {
                this.sendNLBootRequest(true, false);
            }
            hidePopup();
        }
        else
        {
            hidePopup();
        }
        trackAdhocBtn(actionName);
    }

    private void openUrl(string url)
    {
        Application.OpenURL(url);
    }

    /// <summary>
    /// Plays the click sound and records the close event; it does not hide the popup itself.
    /// </summary>
    public void closeBtnAdhoc()
    {
        GamePlayUtils.playButtonClickSound();
        trackAdhocClose();
    }
    private void sendNLBootRequest(bool isVariation, bool recon)
    {
        // The game id is fixed at 1 here, whereas sendPaymentShopReq reads it from GameData.
        int gameId = 1;
        CommonMessage.NLBootRequest nbRequest = new CommonMessage.NLBootRequest();
        nbRequest.gameId = gameId;
        nbRequest.variation = isVariation;
        nbRequest.isMultipleTable = false;
        nbRequest.recon = recon;
        MessageHandler.Instance.sendMessage(nbRequest);
    }
    private void sendPaymentShopReq()
    {
        CommonMessage.PaymentShopRequest paymentShopRequest = new PaymentShopRequest();
        paymentShopRequest.gameId = GameData.Instance.gameId;
        paymentShopRequest.chipType = 1;
        paymentShopRequest.paymentSkinType = 1;
        MessageHandler.Instance.sendMessage(paymentShopRequest);
    }

    /// <summary>
    /// Sets St1 to empty, St2 to the image name and St3 to the tracking game id as a string.
    /// </summary>
    private void trackAdhocData(string imgName)
    {
        var tarcking = TrackingData.Instance;
        tarcking.setSt1(string.Empty);
        tarcking.setSt2(imgName);
        tarcking.setSt3(GamePlayUtils.Instance.getTrackGameID() + string.Empty);
        tarcking.setName("AdHocLoaded");
        TrackingUtility.getInstance().trackAction(tarcking);
    }

    private void trackAdhocBtn(string actionName)
    {
        var adhocResponce = GameData.Instance.getSocketMessage<AdhocMessageResponse>();
        var tarcking = TrackingData.Instance;
        tarcking.setSt1(actionName);
        if(adhocResponce != null)
        {
            tarcking.setSt2(adhocResponce.image);
        }
        tarcking.setSt3(GamePlayUtils.Instance.getTrackGameID() + string.Empty);
        tarcking.setName("AdHocResponded");
        TrackingUtility.getInstance().trackAction(tarcking);
    }

    /// <summary>
    /// The value is '1' when the response's minimize is 0 and '2' for any other minimize value.
    /// With no response, St2 and the value are not set.
    /// </summary>
    private void trackAdhocClose()
    {
        var adhocResponce = GameData.Instance.getSocketMessage<AdhocMessageResponse>();
        var tarcking = TrackingData.Instance;
        tarcking.setSt1(string.Empty);
        if(adhocResponce != null)
        {
            tarcking.setSt2(adhocResponce.image);
            if (adhocResponce.minimize == 0)
            {
                tarcking.setValue("1" + string.Empty);
            }
            else
            {
                tarcking.setValue("2" + string.Empty);
            }
        }
        tarcking.setName("AdHocClosed");
        TrackingUtility.getInstance().trackAction(tarcking);
    }

    /// <summary>
    /// Capitalises only the first character, e.g. "install" gives "Install". It expects a non-empty
    /// string, because a[0] must exist.
    /// </summary>
    private string UppercaseFirst(string adhocName)
    {
        char[] a = adhocName.ToCharArray();
        a[0] = char.ToUpper(a[0]);
        return new string(a);
    }
}
