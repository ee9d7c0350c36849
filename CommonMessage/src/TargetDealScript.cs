/*
 * Runs the targeted deal offer: a lobby deal button, its popup, two countdowns and the purchase.
 * setData fills the popup from a TargetDealConfigResponse. It reuses cached header, message and
 * special images when their names match, downloads the rest, starts both countdowns and prepares
 * the store product. openAnimation shows the popup and logs a view, and dealButtonClick rebuilds
 * the popup from the latest held message before opening it. When the button countdown finishes,
 * timerEnded hides the deal button, and onAppResume shortens running countdowns by the time spent
 * paused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommonLibrary;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class TargetDealScript : MonoBehaviour, TimeTicker.MyTimerCallback
{
    private readonly string CLASSNAME = "TargetDealScript";

    public TimeTicker buttontime;
    public Button dealBtn;
    public TargetDealPopupScript popupScript;

    /// <summary>
    /// The last message given to setData; openAnimation, buyButtonClick and tracking read from it.
    /// </summary>
    CommonMessage.TargetDealConfigResponse dealContextmsg;

    String FolderName;

    private Tween autoClose;

    void Awake()
    {
        // Hiding the deal button on wake means it shows only after setData finds a deal id.
        onDealEnded();
    }

    public void setData(CommonMessage.TargetDealConfigResponse dealContextmsg)
    {
        this.dealContextmsg = dealContextmsg;
        popupScript.chip.sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
        popupScript.chiponBuy.sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);

        // A cache hit needs both the same name and a cached sprite. On a miss the new name is
        // recorded before downloading, and loadImage clears it again if the download fails.
        if (popupScript.headerstring != null && popupScript.headerstring.Equals(dealContextmsg.header) && popupScript.headerSprite != null)
        {
            popupScript.header.sprite = popupScript.headerSprite;
            popupScript.header.SetNativeSize();
        }
        else
        {
            popupScript.headerstring = dealContextmsg.header;
            downloadAndSetImage(GamePlayConstants.TARGET_SKIN_URL + dealContextmsg.header + getImagePostFix(), popupScript.header, popupScript.headerSprite, dealContextmsg.header);
        }

        if (popupScript.toplinestring != null && popupScript.toplinestring.Equals(dealContextmsg.message) && popupScript.toplineSprite != null)
        {
            popupScript.topline.sprite = popupScript.toplineSprite;
            popupScript.topline.SetNativeSize();
        }
        else
        {
            popupScript.toplinestring = dealContextmsg.message;
            downloadAndSetImage(GamePlayConstants.TARGET_SKIN_URL + dealContextmsg.message + getImagePostFix(), popupScript.topline, popupScript.toplineSprite, dealContextmsg.message);
        }
        showLog("setData : specialImgSprite = " + popupScript.specialImgSprite + " : popupScript = " + popupScript);
        // With "na" the special image is neither downloaded nor changed, so it keeps whatever
        // sprite it had.
        if (dealContextmsg.specialImage != "na")
        {
            if (popupScript.specialImgstring != null && (popupScript.specialImgstring.Equals(dealContextmsg.specialImage)) && popupScript.specialImgSprite != null)
            {
                popupScript.specialImg.sprite = popupScript.specialImgSprite;
                popupScript.specialImg.SetNativeSize();
            }
            else
            {
                string downloadImageURL = GamePlayConstants.TARGET_SKIN_URL + dealContextmsg.specialImage + getImagePostFix();
                showLog("setData : imgUrl = " + downloadImageURL);
                popupScript.specialImgstring = dealContextmsg.specialImage;
                downloadAndSetImage(downloadImageURL, popupScript.specialImg, popupScript.specialImgSprite, dealContextmsg.specialImage);
            }
        }

        // "0" hides the badge; any other text shows it with a plus sign, so "20" becomes "+20".
        if (string.Equals(dealContextmsg.badgeMessage, "0", StringComparison.OrdinalIgnoreCase))
        {
            popupScript.tag_.gameObject.SetActive(false);
        }
        else
        {
            popupScript.tag_.gameObject.SetActive(true);
            popupScript.percenttext.text = ("+" + dealContextmsg.badgeMessage);
        }
        long chipsvalue = dealContextmsg.chips;
        string chipsString = string.Empty + chipsvalue;
        // Above 999,999,999 chips the short normalized form is used; otherwise the full localized
        // number is shown.
        if (chipsvalue > 999999999)
        {
            chipsString = ConversionUtility.getNormalizedNumber(chipsvalue, 2, 4);
        }
        else
        {
            chipsString = ConversionUtility.getLocalizedNumber(chipsvalue);
        }
        popupScript.totalchipstext.text = chipsString;
        popupScript.amounttext.text = ("Rs." + ConversionUtility.getLocalizedNumber(dealContextmsg.price));

        // DateTime ticks are 100 nanoseconds, so dividing by 10,000 gives local-clock
        // milliseconds. dealExpiryTime must use the same scale, and an expiry that has already
        // passed gives a negative count.
        long toCutoffMiliSec = (dealContextmsg.dealExpiryTime - (System.DateTime.Now.Ticks / 10000));
        // Registering this object as the callback makes timerEnded run when the button countdown
        // finishes.
        buttontime.setTime(toCutoffMiliSec);
        buttontime.setMyTimerCallback(this);
        buttontime.start();

        popupScript.popuptime.setTime(toCutoffMiliSec);
        popupScript.popuptime.start();
        // A deal id of 0 means the deal button is not shown.
        if (dealContextmsg.dealId != 0)
        {
            dealBtn.gameObject.SetActive(true);
        }
        else
        {
            dealBtn.gameObject.SetActive(false);
        }

        int prodId = (int)dealContextmsg.prodId;
        // The store product is prepared here so buyButtonClick can start a purchase for the same
        // id.
        PaymentUtils.Instance.initializeStorePurchasingSingle(prodId);

    }

    public void openAnimation()
    {
        popupScript.openClosePoint = dealBtn.gameObject;
        // autoCloser is divided as a long, so 7500 becomes 7.
        popupScript.showPopup(dealContextmsg.autoCloser / 1000);


        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("TargetDeal");
        trackingData.setSt2("");
        trackingData.setSt3("" + GamePlayUtils.Instance.getTrackGameID());
        trackingData.setName("SawDealPopup");
        // Each view is logged under TargetDeal, with the deal id as the value.
        trackingData.setValue(dealContextmsg.dealId.ToString());

        TrackingUtility.getInstance().trackAction(trackingData);
    }

    public void buyButtonClick()
    {
        // Uses the product id prepared in setData, so setData must have run with a message.
        int prodId = (int)dealContextmsg.prodId;
        PaymentUtils.Instance.sendPaymentInitRequest(prodId, false);
    }

    public void dealButtonClick()
    {
        // Ignored while the popup is open. Otherwise the latest held deal message is reloaded, so
        // that message must be present.
        if (popupScript.gameObject.activeSelf == false)
        {
            GamePlayUtils.playButtonClickSound();
            setData(GameData.Instance.getSocketMessage<CommonMessage.TargetDealConfigResponse>());
            openAnimation();
            trackDealBtn(); //Tracking for deal btn
        }
    }

    /// <summary>
    /// Starts the download coroutine on this component, so its object must be active for the
    /// download to begin.
    /// </summary>
    public void downloadAndSetImage(string imageURL, Image image, Sprite spritereuse, String imageName)
    {
        StartCoroutine(loadImage(imageURL, image));
    }

    private String getImagePostFix()
    {
        // Every image name gets the same suffix, so a name "x" becomes "x_nur_en.png" after
        // TARGET_SKIN_URL.
        string imagePostFix = "_nur_en";
        return imagePostFix + ".png";
    }

    public IEnumerator loadImage(string imageURL, Image image)
    {
        Debug.Log("++++++++++++++++++++++++++++++++++++++++++++++Start");
        if (imageURL == null || imageURL.Length == 0)
        {
            Debug.Log("++++++++++++++++++++++++++++++++++++++++++++++ERR" + imageURL);
        }
        else
        {
            // The using block disposes the request once the texture is read or the error is
            // handled.
            using (UnityWebRequest www = UnityWebRequestTexture.GetTexture(imageURL))
            {
                yield return www.SendWebRequest();

                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.Log("++++++++++++++++++++++++++++++++++++++++++++++RERR" + imageURL);
                    Debug.Log("++++++++++++++++++++++++++++++++++++++++++++++www.error " + www.error);
                    Debug.Log("++++++++++++++++++++++++++++++++++++++++++++++www.isNetworkError " + www.isNetworkError + " www.isHttpError " + www.isHttpError);
                    // The name is forgotten, so the next opening downloads this image again.
                    if (image == popupScript.header) popupScript.headerstring = null;
                    if (image == popupScript.topline) popupScript.toplinestring = null;
                    if (image == popupScript.specialImg) popupScript.specialImgstring = null;
                }
                else
                {
                    Texture2D tex = DownloadHandlerTexture.GetContent(www);

                    Sprite mySprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));
                    // The sprite takes the Image object's name, not the downloaded file's name.
                    mySprite.name = image.name;
                    image.sprite = mySprite;
                    image.SetNativeSize();

                    // After each successful download, all three current sprites are copied into
                    // the cache, not just this one.
                    popupScript.initializeTargetedDealAssets();
                }
            }
        }
    }

    public void onDealEnded()
	{
        dealBtn.gameObject.SetActive(false);
        // When the deal ends, the lobby video ad button is shown again, but only if an ad is
        // flagged and the button exists.
        if (VideoAdHandler.instance.adButtonToDisplay && (LobbyParentController.Instance.videoAdlobbyBtn != null))
        {
            LobbyParentController.Instance.videoAdlobbyBtn.gameObject.SetActive(true);
        }
    }

	/// <summary>
	/// TimeTicker callback, fired when the button countdown set up in setData runs out.
	/// </summary>
	public void timerEnded()
	{
		onDealEnded();
	}

	public void onAppResume(long pauseTime)
	{
		// Only running countdowns are adjusted; stopped ones are left as they are.
		if (buttontime != null && buttontime.isRunningNow())
		{
			// getTime and getCurrentTime are scaled by 1000, and pauseTime is subtracted as
			// milliseconds: 60, 20 and 5000 give a restart at 35000. getCurrentTime is cut to a
			// whole number before scaling, so 20.7 counts as 20.
			long chipsvalue = (long)(buttontime.getTime() * 1000) - (((long)buttontime.getCurrentTime() * 1000) + pauseTime);
			
			buttontime.setTime(chipsvalue);
			buttontime.start();
		}

		if (popupScript != null && popupScript.popuptime != null && popupScript.popuptime.isRunningNow())
		{
            // The popup's countdown uses the same formula, so both countdowns stay in step.
            long chipsvalue = (long)(popupScript.popuptime.getTime() * 1000) - (((long)popupScript.popuptime.getCurrentTime() * 1000) + pauseTime);

            popupScript.popuptime.setTime(chipsvalue);
            popupScript.popuptime.start();
		}
	}

    private void trackDealBtn()
    {
        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("TargetDeal");
        // Unlike openAnimation, this leaves St2 unset; the value is added only when a deal message
        // has been received.
        trackingData.setSt3("" + GamePlayUtils.Instance.getTrackGameID());
        trackingData.setName("TDealMinimizeClick");
        if (dealContextmsg != null)
        {
            trackingData.setValue("" + dealContextmsg.dealId);
        }

        TrackingUtility.getInstance().trackAction(trackingData);
    }

    void showLog(string msg)
    {
        // Each line is prefixed with a 12-hour clock time to the millisecond and the class name.
        ParentController.showLog(DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }
    
}
