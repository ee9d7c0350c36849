/*
 * Drives rewarded video ads across scenes through the admob plugin and the game's reward messages.
 * initAdmob subscribes to ad events and preloads a video once. ShowRewardAd checks availability
 * and either shows a ready ad or retries loading every 2 seconds, while a 5-second coroutine gives
 * up with a toast. When the reward event fires, a completion request goes to the server.
 * ShowVideoCompleteResponse then updates the ad-button flags and, if chips were awarded, opens the
 * reward popup. Most steps also log tracking events.
 */
using UnityEngine;
using CommonLibrary;

public class VideoAdHandler : MonoBehaviour
{
    public  bool showAdButtonInAwesomePopup;
    long chipsToBeAdded;
    /// <summary>
    /// A static flag that, together with AllowToCallNow, lets only one completion request through
    /// in any 2-second window.
    /// </summary>
    public static bool isCalledOnce;
    public static VideoAdHandler instance=null;
    public bool DidWatchedOnce;
    bool initAdmobCalled;
    protected AwesomeVideoAdsPopup awesomeVideoAdPopup;
    admob.Admob ad;
    /// <summary>
    /// These counters feed tracking values. Each one is reset to 1 when positive and then
    /// incremented, so the logged value is 0 the first time and 1 on every later call.
    /// </summary>
    private static int adNotAvailableCount,clickedVideoAdCount,adCanBeShownCount;
    public bool adButtonToDisplay=false;

    void OnEnable()
    {
        // The most recently enabled handler becomes the static instance, and its object is kept
        // across scene loads.
        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
    

    public void initAdmob()
    {
        if (initAdmobCalled)
            return;

        ad = admob.Admob.Instance(); 
        // The handler is attached before loading, so load events are not missed. The
        // initAdmobCalled guard stops it from being attached twice.
        ad.rewardedVideoEventHandler += onRewardedVideoEvent;
		ad.loadRewardedVideo ("YOUR_ADMOB_REWARDED_AD_UNIT_ID");

		ad.setGender(admob.AdmobGender.MALE);
		ad.loadRewardedVideo ("YOUR_ADMOB_REWARDED_AD_UNIT_ID");
        initAdmobCalled = true;
    }

    void onRewardedVideoEvent(string eventName, string msg)
    {
        if (eventName== admob.AdmobEvent.onAdOpened)
        {
            // Once an ad opens or closes, the 5-second "not available" timeout must not fire.
            StopCoroutine("CheckTimeForAds");
            PopupLayer.Instance.enableBusyCursor = false;
        }

        if (eventName == admob.AdmobEvent.onRewarded)
        {
			// Each rewarded event requests the reward and preloads the next video.
			AdCompleteRequest();
			ad.loadRewardedVideo ("YOUR_ADMOB_REWARDED_AD_UNIT_ID");
		}

        if (eventName == admob.AdmobEvent.onAdClosed)
        {
            StopCoroutine("CheckTimeForAds");
			ad.loadRewardedVideo ("YOUR_ADMOB_REWARDED_AD_UNIT_ID");
			PopupLayer.Instance.enableBusyCursor = false;
        }
    }

    public void ShowAwesomeVideoAdsPopup()
    {
        awesomeVideoAdPopup = PrefabInstantiator.Instance.getLoadedPrefab<AwesomeVideoAdsPopup>(PopupLayer.Instance.layer1, true);
        awesomeVideoAdPopup.setGameSpecificChip();
        awesomeVideoAdPopup.showPopup();
        awesomeVideoAdPopup.transform.SetAsLastSibling();
            // For example, a first call logs 0 and every later call logs 1.
            if (adCanBeShownCount > 0)
                adCanBeShownCount = 1;
           // If either flag is set, the popup offers another video and logs St2 "1". Otherwise it
           // shows only the okay button, hides the lobby video button and logs St2 "0".
           if(showAdButtonInAwesomePopup || adButtonToDisplay)
        {
            awesomeVideoAdPopup.okayButton.SetActive(false);
            awesomeVideoAdPopup.videoAdButton.SetActive(true);
            TrackingData mData = TrackingData.Instance;
            mData.setSt1("VideoAd");
            mData.setSt2("1");
            mData.setSt3("Lobby");
            mData.setName("ShowVideoAd");
            mData.setValue(string.Empty + adCanBeShownCount);
            TrackingUtility.getInstance().trackAction(mData);
            adCanBeShownCount++;
        }
        else if(!adButtonToDisplay)
        {
            awesomeVideoAdPopup.okayButton.SetActive(true);
            awesomeVideoAdPopup.videoAdButton.SetActive(false);
            LobbyParentController.Instance.videoAdlobbyBtn.gameObject.SetActive(false);
            TrackingData mData = TrackingData.Instance;
            mData.setSt1("VideoAd");
            mData.setSt2("0");
            mData.setSt3("Lobby");
            mData.setName("ShowVideoAd");
            mData.setValue(string.Empty + adCanBeShownCount);
            TrackingUtility.getInstance().trackAction(mData);
            adCanBeShownCount++;
        }
        // chipsToBeAdded is filled by ShowVideoCompleteResponse before this method runs.
        awesomeVideoAdPopup.chipAmount.text = ConversionUtility.getLocalizedNumber(chipsToBeAdded);
        LobbyParentController.Instance.freeChipsVideoAdsPopup.hidePopup();
    }

    public void ShowRewardAd()
    {
        CheckForAdAvailability();
        GamePlayUtils.playButtonClickSound();
        if (clickedVideoAdCount > 0)
            clickedVideoAdCount = 1;
        TrackingData mData = TrackingData.Instance;
        // Scene indices 3, 4, 6 and 8 each map to a lobby label. St1 is not set here for any other
        // scene.
        if (BaseController.Instance.currentSceneIndex == 3)
            mData.setSt1("MainLobby");
        else if (BaseController.Instance.currentSceneIndex == 4)
            mData.setSt1("UTPLobby");
        else if (BaseController.Instance.currentSceneIndex == 6)
            mData.setSt1("URLobby");
        else if (BaseController.Instance.currentSceneIndex == 8)
            mData.setSt1("PokerLobby");
        mData.setSt3("Lobby");
        mData.setName("ClickedVideoAd");
        mData.setValue(string.Empty + clickedVideoAdCount);
        TrackingUtility.getInstance().trackAction(mData);
        clickedVideoAdCount++;
    }

    void CheckForAdAvailability()
    {
        // A ready ad restarts the timeout and plays. If no ad is ready, the timeout starts, a load
        // is requested, and this method runs again in 2 seconds until an ad is ready or the
        // timeout cancels the retry.
        if (ad.isRewardedVideoReady()) {
            StopCoroutine("CheckTimeForAds");
            StartCoroutine ("CheckTimeForAds");
            PopupLayer.Instance.enableBusyCursor = true;
            ad.showRewardedVideo();
        }
		else{
			StartCoroutine ("CheckTimeForAds");
			ad.loadRewardedVideo ("YOUR_ADMOB_REWARDED_AD_UNIT_ID");
			PopupLayer.Instance.enableBusyCursor = true;
			Invoke ("CheckForAdAvailability", 2);
		}
	}

    System.Collections.IEnumerator CheckTimeForAds() {
        // After 5 seconds without an ad opening, the busy cursor is cleared, a toast is shown, and
        // pending retries are cancelled.
        yield return new WaitForSeconds(5);
        PopupLayer.Instance.enableBusyCursor = false;
        NativeCall.Instance.showToast("Ads not available right now, Please Try Later");
        CancelInvoke("CheckForAdAvailability");
        StopCoroutine("CheckTimeForAds");
        if (adNotAvailableCount > 0)
            adNotAvailableCount = 1;
        TrackingData trackData1 = TrackingData.Instance;
        if (BaseController.Instance.currentSceneIndex == 3)
            trackData1.setSt1("MainLobby");
        else if (BaseController.Instance.currentSceneIndex == 4)
            trackData1.setSt1("UTPLobby");
        else if (BaseController.Instance.currentSceneIndex == 6)
            trackData1.setSt1("URLobby");
        else if (BaseController.Instance.currentSceneIndex == 8)
            trackData1.setSt1("PokerLobby");
        trackData1.setSt3("Lobby");
        trackData1.setName("VideoNotLoaded");
        trackData1.setValue(string.Empty + adNotAvailableCount);
        TrackingUtility.getInstance().trackAction(trackData1);
        adNotAvailableCount++;
    }

    public void AdCompleteRequest()
    {
        if (isCalledOnce) 
			return;
		isCalledOnce = true;
		// Clears the debounce flag after 2 seconds.
		Invoke ("AllowToCallNow", 2);
        CommonMessage.AdvVideoCompleteRequest advVideoCompleteMessage =new CommonMessage.AdvVideoCompleteRequest();
        advVideoCompleteMessage.gameId = GameData.Instance.gameId;
        MessageHandler.Instance.sendMessage(advVideoCompleteMessage);
    }
	void AllowToCallNow()
	{
		isCalledOnce = false;
	}
    public void ShowVideoCompleteResponse(CommonMessage.AdvVideoCompleteResponse avcr)
    {
        // addToDisplay sets both button flags and stores the watched state locally. When it is
        // false, both flags are cleared.
        if (avcr.addToDisplay)
        {
            adButtonToDisplay = true;
            showAdButtonInAwesomePopup = true;
            CommonLibrary.LocalStorageUtility.storeLocally("DID_VIDEO_ONCEWATCHED", true);

        }
        else
        {
            CommonLibrary.LocalStorageUtility.storeLocally("DID_VIDEO_ONCEWATCHED", false);
            showAdButtonInAwesomePopup = false;
            adButtonToDisplay = false;
        }
        // The reward popup opens only for a positive bonus. A zero bonus updates the flags and
        // stops there.
        if (avcr.advBonusAmt > 0)
        {
            chipsToBeAdded = avcr.advBonusAmt;
            ShowAwesomeVideoAdsPopup();
        }

    }
}
