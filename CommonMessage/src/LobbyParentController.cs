/*
 * Runs a game lobby scene. Start builds the header, profile, play-now buttons and target-deal
 * widgets through Init; onSceneLoad then hides the play-now buttons until LogoAnimFunc fades them
 * in, opens any queued bonus, sends template and rate-us requests, and schedules delayed tracking
 * with Invoke and a DOTween sequence. Server responses come back through the public handlers,
 * which open prefabs on PopupLayer layers. GameData.Instance.bonusInfo is a shared queue:
 * addBonusWindow takes one entry at a time, and each BonusWindow close callback calls it again.
 * isSwitchLobbyShown, once set, blocks the automatic rate-us and target-deal popups.
 */
using System.Collections;
using System.Collections.Generic;
using CommonMessage;
using CommonLibrary;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static CommonLibrary.CommonData;

/// <summary>
/// Base controller for lobby scenes. Subclasses fill the empty virtual hooks, such as
/// addPlayNowButtons and playNowButtonClicked, while this class handles popups, bonuses, ads and
/// tracking shared by every lobby.
/// </summary>
public class LobbyParentController : ParentController
{
    /// <summary>
    /// Loaded onto layer2 in Init. Its first child's CanvasGroup drives the fade-in and fade-out of
    /// the play buttons.
    /// </summary>
    protected PlayNowButtons playNowButtons;
    /// <summary>
    /// Loaded inactive on PopupLayer layer1 in Init, so the boot-selection popup exists before any
    /// subclass uses it.
    /// </summary>
    protected NoLimit_BootSel noLimiBootSel;
    protected Variation_bootSel variationBootSel;
    FBSigninGrp fBSigninGrp;
    /// <summary>
    /// Loaded in Init. It is forwarded onAppResume so its state can catch up after a pause.
    /// </summary>
    protected lobbyBonusScript lobbyBonusScript;
    protected ReturningBonusPopup returningBonusScript;

    /// <summary>
    /// Logo sizes and Y positions for the shrunk and expanded states, for example 371x215 expanded
    /// against 267x155 shrunk.
    /// </summary>
    public const int mainLogoShrinkedSizeX = 267;
    public const int mainLogoShrinkedSizeY = 155;
    public const int mainLogoExpandedSizeX = 371;
    public const int mainLogoExpandedSizeY = 215;
    public const int mainLogoShrinkedPosY = 261;
    public const int mainLogoExpandedPosY = 243;

    protected BonusPopUpIFScript bonusPopup;

    public FreeChipsVideoAdsPopup freeChipsVideoAdsPopup;

    /// <summary>
    /// Linked both ways with its popup in Init. While its deal button or first child is visible,
    /// ShowVideoResponse forces the video-ad button off.
    /// </summary>
    TargetDealScript targetDealScript;

    /// <summary>
    /// Set to alpha 0 in onSceneLoad, faded to 1 by LogoAnimFunc and faded back to 0 by
    /// ShowBtnShrinkAnim.
    /// </summary>
    CanvasGroup playNowCanvasGroup;

    /// <summary>
    /// Replaced with a freshly loaded prefab in ShowVideoResponse and hidden whenever the target
    /// deal animation opens.
    /// </summary>
    public VideoAdLobbyButton videoAdlobbyBtn;

    public bool ShowVideoAdButton;

    /// <summary>
    /// Set only by onSwitchPopupRes and never cleared in this class, so after a switch-lobby popup
    /// the automatic rate-us and target-deal popups stay suppressed for this controller.
    /// </summary>
    bool isSwitchLobbyShown = false;

    public static bool isFirstTime = true;

    /// <summary>
    /// The `as` cast yields null when the shared instance is a ParentController of another type, so
    /// callers reach lobby members only while a lobby scene is active.
    /// </summary>
    public static LobbyParentController Instance
    {
        get
        {
            return instance as LobbyParentController;
        }
    }

    /// <summary>
    /// base.Start runs first and Init second, so the prefabs Init loads exist before onSceneLoad
    /// reads playNowButtons and targetDealScript.
    /// </summary>
    protected void Start()
    {
        base.Start();
        Init();
    }

    void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Runs when the lobby scene loads. Order matters: the play buttons are hidden before
    /// showTargetPopup and addPlayNowButtons run, and the bonus window is queued before the
    /// booted-out popup appears on top.
    /// </summary>
    public override void onSceneLoad(Dictionary<string, object> loadData)
    {
        base.onSceneLoad(loadData);

        VideoAdHandler.instance.initAdmob();

        if (GameData.Instance.isSwitchGame)
        {
            clearPredefinedChatData();
        }

        // Child 0 of the play-now prefab must carry a CanvasGroup. Alpha 0 keeps the buttons
        // invisible until LogoAnimFunc fades them in.
        playNowCanvasGroup = playNowButtons.transform.GetChild(0).GetComponent<CanvasGroup>();
        playNowCanvasGroup.alpha = 0.0f;

        showTargetPopup();
        addPlayNowButtons();

        addBonusWindow();

        // A null loadData, a missing key or a false value all skip this block. The key's value
        // must be a boxed bool, or the cast throws.
        if (loadData != null && loadData.ContainsKey("BootOut") && (bool)loadData["BootOut"])
        {
            InformationPopup bootedOutPopup = PrefabInstantiator.Instance.getLoadedPrefab<InformationPopup>(PopupLayer.Instance.layer1);
            bootedOutPopup.setHeaderText = "Booted Out";
            bootedOutPopup.initNormalPopup("You are Booted Out\nas you missed your turn", () =>
            {
                bootedOutPopup.hidePopup();
            });
            bootedOutPopup.showPopup(0);
            // The switch popup is fetched without being shown. If it is already active, it is
            // hidden and reopened through onSwitchPopupRes, which also sets isSwitchLobbyShown.
            SwitchPopupScript script = PrefabInstantiator.Instance.getLoadedPrefab<SwitchPopupScript>(PopupLayer.Instance.layer1, false);
            if (script.gameObject.activeSelf) //If Booted out is coming with switch lobby popup, reload switch lobby popup.
            {
                script.hidePopup();
                onSwitchPopupRes();
            }
        }

        sendTemplateRequest();
        // sceneLoadData must hold "PrevSceneIndex" boxed as a short. Unboxing a value of another
        // type throws InvalidCastException.
        short prevSceneIndex = (short)sceneLoadData["PrevSceneIndex"];
        requestForRateUsPopup(false, prevSceneIndex);
        // Invoke calls methods by name, so renaming LobbyLoaded, trackGameLobbyData or
        // checkAndReloadOtpPopup silently stops these delayed calls.
        Invoke("LobbyLoaded", 1);

        // Arriving from any of these five scene indices skips the delayed lobby tracking event.
        if (prevSceneIndex != 5 &&
            prevSceneIndex != 7 &&
            prevSceneIndex != 9 &&
            prevSceneIndex != 2 &&
            prevSceneIndex != 1)
        {
            Invoke("trackGameLobbyData", 1);
        }
        // The callback runs two seconds after load. Any exception from the tracking block is
        // swallowed, so zaprHandling still runs afterwards.
        Sequence s = DOTween.Sequence();
        s.SetDelay(2f);
        s.AppendCallback(() =>
        {
            try
            {
                TrackingData data = TrackingData.Instance;
                data.setSt1(string.Empty);
                // Concatenating a bool with an empty string writes "True" or "False".
                data.setSt2(""+LobbyPlayerProfile.Instance.backToLobby.gameObject.activeSelf);
                data.setSt3("" + GamePlayUtils.Instance.getTrackGameID());
                data.setName("OtherGamesVisible");
                CommonMessage.AccountDetailResponse accDetailMessage = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
                if (accDetailMessage != null)
                {
                    data.setValue("" + accDetailMessage.chipsStck);
                }
                TrackingUtility.getInstance().trackAction(data);
            }
            catch (System.Exception) { }
            zaprHandling();
        }
        );
        // The "new" mega bonus popup shows once per stored flag. Setting the flag and clearing the
        // intermediate and expiry flags lets those later stages show again for the new bonus.
        if (GameData.Instance.isMegaBonusEnabled)
        {
            CommonMessage.MegaBonusDetails mb = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails>();
            if (mb != null)
            {
                if (mb.isNew && !LocalStorageUtility.getBooleanValue("isMegaBonusNewInfoShown"))
                {
                    LocalStorageUtility.storeLocally("isMegaBonusNewInfoShown", true);
                    LocalStorageUtility.storeLocally("isMegaBonusIntermediateShown", false);
                    LocalStorageUtility.storeLocally("isMegaBonusExpiryShown", false);
                    showMegaBonusPopUp();
                }
            }
        }
        Invoke("checkAndReloadOtpPopup", 1);
    }

    /// <summary>
    /// Restores an OTP step left open earlier. When the saved flag is 1, the request is rebuilt
    /// from PlayerPrefs with verificationType 3 and resent. OTP_PHONE_NUMBER must then hold a
    /// numeric string for long.Parse.
    /// </summary>
    private void checkAndReloadOtpPopup()
    {
        if (PlayerPrefs.GetInt(NumberData.IS_OTP_POPUP_OPEN, 0) == 1)
        {
            MobileVerificationRequest mobileVerificationRequest = new MobileVerificationRequest();
            mobileVerificationRequest.phoneNumber = long.Parse(PlayerPrefs.GetString(NumberData.OTP_PHONE_NUMBER));
            mobileVerificationRequest.checkBoxStatus = PlayerPrefs.GetInt(NumberData.OTP_IS_CHECKED, 0) == 1 ? true : false;
            mobileVerificationRequest.verificationType = 3;
            // These values are copied into the NumberData statics so
            // showMobileVerificationBonusPopup can report them in its tracking later.
            NumberData.phoneNumber = mobileVerificationRequest.phoneNumber;
            NumberData.isChecked = mobileVerificationRequest.checkBoxStatus;
            MessageHandler.Instance.sendMessage(mobileVerificationRequest);
        }
    }

    /// <summary>
    /// Needs a cached ABFeatures message. The stored first-launch flag is cleared before
    /// ZaprEnabled is checked, so this runs at most once even when the feature is disabled.
    /// </summary>
    public void zaprHandling()
    {
        ABFeatures abFeatures = GameData.Instance.getSocketMessage<ABFeatures>();
        if (abFeatures == null)
        {
            Debug.Log("Alex QQ2");
            return;
        }
        if(!LocalStorageUtility.getBooleanValue("ZAPR_FIRSTLAUNCH"))// Block this FirstLaunch. Only Once.
        {
            return;
        }
        LocalStorageUtility.storeLocally("ZAPR_FIRSTLAUNCH", false);
        Debug.Log("Alex QQ3"+abFeatures.ZaprEnabled);
        bool zaprEnabled = true;
        zaprEnabled = abFeatures.ZaprEnabled;
        if (zaprEnabled)
        {
            NativeCall.Instance.zaprHandling(zaprEnabled);
        }
    }

    /// <summary>
    /// In the poker, UR and UTP lobby scenes, the popup is skipped while the exchange rate isn't 1
    /// and that lobby's conversion flag is unset. An ABFeatures message must be cached in those
    /// scenes, since its exchangeRate is read without a null check.
    /// </summary>
    public void showZaprCustomPopup()
    {
        ABFeatures abFeatures = GameData.Instance.getSocketMessage<ABFeatures>();

        if (BaseController.Instance.currentSceneIndex == GameConstants.POKER_LOBBY_SCENE)
        {
            if (abFeatures.exchangeRate != 1 && !LocalStorageUtility.getBooleanValue("ConversionNUJUP"))
            {
                return;
            }
        }
        else if (BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE)
        {
            if (abFeatures.exchangeRate != 1 && !LocalStorageUtility.getBooleanValue("ConversionNUJUR"))
            {
                return;
            }
        }
        else if (BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE)
        {
            if (abFeatures.exchangeRate != 1 && !LocalStorageUtility.getBooleanValue("ConversionNUJUTP"))
            {
                return;
            }
        }

        Debug.Log("Alex QQ4");
        // Defaults of a 24-hour cool-off and at most 3 displays. A cached ZaprDetails message
        // replaces both.
        int zaprShowTimeInterval = 24; //hours
        int zaprShowMaxCount = 3;
        CommonMessage.ZaprDetails zaprDetailsResponse = GameData.Instance.getSocketMessage<CommonMessage.ZaprDetails>();
        if (zaprDetailsResponse != null)
        {
            Debug.Log("Alex QQ5");
            zaprShowTimeInterval = zaprDetailsResponse.coolOffHours;
            zaprShowMaxCount = zaprDetailsResponse.popUpDisplayCount;
        }
        double diiferenceHours = 0;
        // With no stored time, the difference is set to interval + 1, so the first check always
        // passes the cool-off test.
        if (LocalStorageUtility.getStringValue("ZAPR_COOLOFF") == string.Empty || LocalStorageUtility.getStringValue("ZAPR_COOLOFF") == null)
        {
            diiferenceHours = zaprShowTimeInterval + 1;
        }
        else
        {
            // The stored time was written with DateTime.Now.ToString and is read back with
            // Convert.ToDateTime, both using the current culture.
            diiferenceHours = (System.DateTime.Now - System.Convert.ToDateTime(LocalStorageUtility.getStringValue("ZAPR_COOLOFF"))).TotalHours;
        }

        // Example: interval 24, stored time 30 hours ago and ZAPR_COUNT 1 with max 3 gives 30 > 24
        // and 1 < 3, so the popup shows and the count becomes 2. A pending cool-off with the count
        // below max does nothing.
        if (diiferenceHours > zaprShowTimeInterval && LocalStorageUtility.getIntValue("ZAPR_COUNT") < zaprShowMaxCount)
        {
            TrackingData data = TrackingData.Instance;
            data.setSt1("Zapr");
            data.setSt3("" + LocalStorageUtility.getIntValue("ZAPR_COUNT"));
            data.setName("ZaprPermissionPopupSeen");
            TrackingUtility.getInstance().trackAction(data);

            LocalStorageUtility.storeLocally("ZAPR_COUNT", LocalStorageUtility.getIntValue("ZAPR_COUNT") + 1);
            LocalStorageUtility.storeLocally("ZAPR_COOLOFF", System.DateTime.Now.ToString());
            ZaprInformationPopup zaprinformationpopup = PrefabInstantiator.Instance.getLoadedPrefab<ZaprInformationPopup>(PopupLayer.Instance.layer1, false);
            zaprinformationpopup.showPopup(0);
        }
        else if (LocalStorageUtility.getIntValue("ZAPR_COUNT") >= zaprShowMaxCount)
        {
            TrackingData data = TrackingData.Instance;
            data.setSt1("Zapr");
            data.setName("ZaprPermissionDenied");
            TrackingUtility.getInstance().trackAction(data);
        }
    }

    /// <summary>
    /// contextType is 0 with gid 0 for a bonus claim, and 1 with the current gameId otherwise. The
    /// request is sent only for a bonus claim or when the previous scene index is 5, 7 or 9. For
    /// example, (true, 0) from onClaimDetailResponse sends contextType 0 and gid 0.
    /// </summary>
    public void requestForRateUsPopup(bool isBonusClaim, short prevSceneIndex = 0)
    {
        ParentController.showLog("AutoRateUs requestForRateUsPopup : isBonusClaim = " + isBonusClaim + " : prevSceneIndex = " + prevSceneIndex);
        int popUpContextVal = -1;
        int gameId = 0;
        if (isBonusClaim)
        {
            popUpContextVal = 0;
        }
        else
        {
            popUpContextVal = 1;
            gameId = GameData.Instance.gameId;
        }

        if (prevSceneIndex == 5 ||
            prevSceneIndex == 7 ||
            prevSceneIndex == 9 ||
            isBonusClaim)
        {
            PopupRequest popupRequest = new PopupRequest();
            popupRequest.gid = gameId;
            popupRequest.contextType = popUpContextVal;
            popupRequest.playerID = UserData.Instance.playerID;
            MessageHandler.Instance.sendMessage(popupRequest);
            ParentController.showLog("AutoRateUs requestForRateUsPopup : Request Sent : popUpContextVal = " + popUpContextVal + " : prevSceneIndex = " + prevSceneIndex + " : isBonusClaim = " + isBonusClaim + " : gameId = " + gameId);
        }
    }

    /// <summary>
    /// Opens a rate-us popup for each RATE_US entry in the server list. Nothing opens once a
    /// switch-lobby popup has been shown or when popupMessages is null.
    /// </summary>
    public void showAutoRateUsPopup(PopupList popupList)
    {
        List<AbstractPopup> abstractPopupList = popupList.popupMessages;
        if (abstractPopupList != null)
        {
            if (!isSwitchLobbyShown)
            {
                int count = abstractPopupList.Count;
                for (int i = 0; i < count; i++)
                {
                    AbstractPopup abstractPopup = abstractPopupList[i];
                    int type = abstractPopup.type;
                    switch (type)
                    {
                        case (int)PopupTypeIdentifier.PopupType.RATE_US:
                            Instance.showRateUsPopup(true);
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same scan for INVITE_FRIEND entries, but without the switch-lobby check. Each match calls
    /// showInviteFriendPopUp on the base instance.
    /// </summary>
    public void showAutoInviteFriendPopup(PopupList popupList)
    {
        List<AbstractPopup> abstractPopupList = popupList.popupMessages;
        if (abstractPopupList != null)
        {
            int count = abstractPopupList.Count;
            for (int i = 0; i < count; i++)
            {
                AbstractPopup abstractPopup = abstractPopupList[i];
                int type = abstractPopup.type;
                switch (type)
                {
                    case (int)PopupTypeIdentifier.PopupType.INVITE_FRIEND:
                        instance.showInviteFriendPopUp();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// A zero or negative bonus amount shows nothing. The popup goes to the top of layer3, and the
    /// amount text is set through the static BonusPopUpIFScript.instance after showPopup.
    /// </summary>
    public void showInviteFriendBonusPopup(InviteFriendBonusPopup inviteFriendBonusPopup)
    {
        if (inviteFriendBonusPopup.bonusAmt > 0)
        {
            bonusPopup = PrefabInstantiator.Instance.getLoadedPrefab<BonusPopUpIFScript>(layer3.transform);
            bonusPopup.transform.SetAsLastSibling();
            bonusPopup.showPopup(0);
            BonusPopUpIFScript.instance.chipsAmount.text = ConversionUtility.getLocalizedNumber(inviteFriendBonusPopup.bonusAmt);
        }
    }

    /// <summary>
    /// Clears the current table and template IDs, then loads the lobby widgets. Header, profile and
    /// chips go on layer1, the play buttons on layer2, and the hidden popups on PopupLayer.
    /// </summary>
    private void Init()
    {
        GameData.Instance.currTableID = 0;
        GameData.Instance.currTemplateID = 0;

        PrefabInstantiator.Instance.getLoadedPrefab<LobbySprites>(layer1.transform);
        PrefabInstantiator.Instance.getLoadedPrefab<BuyNowChipsScript>(layer1.transform);
        PrefabInstantiator.Instance.getLoadedPrefab<FreeChipsLobbyBtn>(layer1.transform);
        PrefabInstantiator.Instance.getLoadedPrefab<LobbyPlayerProfile>(layer1.transform);
        PrefabInstantiator.Instance.getLoadedPrefab<LobbyHeader>(layer1.transform);

        playNowButtons = PrefabInstantiator.Instance.getLoadedPrefab<PlayNowButtons>(layer2.transform);

        // The target-deal popup and script reference each other, so either can open or close the
        // other.
        TargetDealPopupScript popupScript = PrefabInstantiator.Instance.getLoadedPrefab<TargetDealPopupScript>(PopupLayer.Instance.layer2, false);
        targetDealScript = PrefabInstantiator.Instance.getLoadedPrefab<TargetDealScript>(layer1.transform);
        targetDealScript.popupScript = popupScript;
        popupScript.targetDealScript = targetDealScript;

        // If the deal widget or its first child is inactive, the video-ad check is scheduled for
        // one second later. CancelInvoke keeps only one call pending. When the deal is visible,
        // the video-ad button is hidden instead, so the public videoAdlobbyBtn must already be
        // assigned in that case.
        if (!targetDealScript.transform.GetChild(0).gameObject.activeInHierarchy || !targetDealScript.gameObject.activeInHierarchy)
        {
            CancelInvoke("CheckCurrentSceneIndex");
            Invoke("CheckCurrentSceneIndex", 1f);
        }
        else
        {
            videoAdlobbyBtn.gameObject.SetActive(false);
        }

        lobbyBonusScript = PrefabInstantiator.Instance.getLoadedPrefab<lobbyBonusScript>(layer1.transform);

        noLimiBootSel = PrefabInstantiator.Instance.getLoadedPrefab<NoLimit_BootSel>(PopupLayer.Instance.layer1, false);
        inviteFriendScript = PrefabInstantiator.Instance.getLoadedPrefab<InviteFriendsScript>(PopupLayer.Instance.layer1, false);
    }

    //Start Ads related methods
    public void VideoAdsAutoPopup(PopupList videoAdsAutoPopup)
    {
        StopCoroutine("VideoAdsAutoPopup_Wait");
        StartCoroutine("VideoAdsAutoPopup_Wait", videoAdsAutoPopup);
    }

    /// <summary>
    /// Sends the video-ad request first, then waits one second before reading the list. A
    /// FREECHIPSVIDEOADS entry opens the popup only if showAdButtonInAwesomePopup is true at that
    /// moment, which ShowVideoResponse sets.
    /// </summary>
    IEnumerator VideoAdsAutoPopup_Wait(PopupList videoAdsAutoPopup)
    {
        CheckVideoAdButtonToShow();
        yield return new WaitForSeconds(1);
        List<AbstractPopup> abstractPopupList = videoAdsAutoPopup.popupMessages;
        if (abstractPopupList != null)
        {
            int count = abstractPopupList.Count;
            for (int i = 0; i < count; i++)
            {
                AbstractPopup abstractPopup = abstractPopupList[i];
                int type = abstractPopup.type;
                switch (type)
                {
                    case (int)PopupTypeIdentifier.PopupType.FREECHIPSVIDEOADS:
                        if(VideoAdHandler.instance.showAdButtonInAwesomePopup)
                        {
                            freeChipsVideoAdsPopup = PrefabInstantiator.Instance.getLoadedPrefab<FreeChipsVideoAdsPopup>(PopupLayer.Instance.layer1);
                            freeChipsVideoAdsPopup.showPopup(0);
                            freeChipsVideoAdsPopup.transform.SetAsLastSibling();
                        }

                        break;
                }
            }
        }

    }

    /// <summary>
    /// Target of the named Invoke in Init. It only sends the video-ad request.
    /// </summary>
    private void CheckCurrentSceneIndex()
    {
        CheckVideoAdButtonToShow();
    }

    //End Ads Related Methods
    public IEnumerator LogoAnimFunc(Animator mainLogoAnimator, GameObject GameNameBanner, string gameName)
    {
        if (Application.identifier.Equals("com.evsanor.ultimaterummy.playstore") || Application.identifier.Equals("com.evsanor.ultimaterummy.ios"))
        {

            if (gameName.Equals("rummy"))
            {
                mainLogoAnimator.enabled = false;

            }
            else
            {
                mainLogoAnimator.enabled = true;
            }

        }
        else
        {
            mainLogoAnimator.enabled = true;
        }

        yield return new WaitForSeconds(0.3f);

        if (Application.identifier.Equals("com.evsanor.ultimaterummy.playstore") || Application.identifier.Equals("com.evsanor.ultimaterummy.ios"))
        {
            if (BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE)
            {
                GameNameBanner.SetActive(false);
            }
            else
            {
                GameNameBanner.SetActive(true);
            }

        }
        else
        {
            GameNameBanner.SetActive(true);
        }
        GameNameBanner.transform.DOScale(new Vector3(1.4f, 1.4f, 1.4f), 0.3f);

        DOTween.To(() => playNowCanvasGroup.alpha, x => playNowCanvasGroup.alpha = x, 1.0f, 0.3f);
        AudioPlayer.instance.playSound(AudioPlayer.instance.Lobby_Banner_Appear, 0);
        yield return new WaitForSeconds(0.2f);

        GameNameBanner.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f).OnComplete(() =>
        {

        });

    }

    /// <summary>
    /// LobbyHeader is loaded in Init, so its static Instance is available here.
    /// </summary>
    protected override GameObject getSettingsButton()
    {
        return LobbyHeader.Instance.SettingsButton;
    }

    /// <summary>
    /// Re-reads the CanvasGroup, then fades the buttons out over 0.3 s. The 0.4 s wait lets a
    /// caller that yields on this coroutine resume only after the fade ends.
    /// </summary>
    public IEnumerator ShowBtnShrinkAnim()
    {
        playNowCanvasGroup = playNowButtons.transform.GetChild(0).GetComponent<CanvasGroup>();
        DOTween.To(() => playNowCanvasGroup.alpha, x => playNowCanvasGroup.alpha = x, 0.0f, 0.3f);
        yield return new WaitForSeconds(0.4f);

    }

    /// <summary>
    /// Does nothing unless ABFeatures is cached with mobileVerificationEnabled. The number popup is
    /// created on first use and reused afterwards.
    /// </summary>
    public override void showNumberChangePopUp(MobileVerificationPopup mobileVerificationPopup)
    {
        ABFeatures abFeatures = GameData.Instance.getSocketMessage<ABFeatures>();
        if (abFeatures == null || !abFeatures.mobileVerificationEnabled)
        {
            return;
        }

        if (numberFetchingPopup == null)
        {
            numberFetchingPopup = PrefabInstantiator.Instance.getLoadedPrefab<NumberFetchingPopupScript>(PopupLayer.Instance.layer3, false);
        }

        numberFetchingPopup.setData(mobileVerificationPopup);
        numberFetchingPopup.showPopup(0f);
        GamePlayUtils.playButtonClickSound();
    }

    /// <summary>
    /// Same feature gate. The number popup is closed before the OTP popup, which is also created
    /// once and reused, is shown.
    /// </summary>
    public override void showOtpPopup(MobileVerificationOTPConfig mobileVerificationOTPConfig)
    {
        ABFeatures abFeatures = GameData.Instance.getSocketMessage<ABFeatures>();
        if (abFeatures == null || !abFeatures.mobileVerificationEnabled)
        {
            return;
        }

        if (numberFetchingPopup != null)
        {
            numberFetchingPopup.hidePopup();
        }

        if (otpPopup == null)
        {
            otpPopup = PrefabInstantiator.Instance.getLoadedPrefab<OtpPopup>(PopupLayer.Instance.layer3, false);
        }

        otpPopup.setData(mobileVerificationOTPConfig);
        otpPopup.showPopup(0f);
    }

    /// <summary>
    /// Checks run in order. An open number popup with an ineligible response means the number is
    /// taken. Any other ineligible response is an invalid OTP and is tracked. Only an eligible
    /// response closes both popups and shows the bonus window on layer3.
    /// </summary>
    public override void showMobileVerificationBonusPopup(MobileVerificationResponse mobileVerificationResponse)
    {
        ABFeatures abFeatures = GameData.Instance.getSocketMessage<ABFeatures>();
        if (abFeatures == null || !abFeatures.mobileVerificationEnabled)
        {
            return;
        }

        if (numberFetchingPopup != null && numberFetchingPopup.isActiveAndEnabled && !mobileVerificationResponse.eligibilityStatus)
        {
            NativeCall.Instance.showToast("Mobile number already exists!");
            return;
        }

        TrackingData data = TrackingData.Instance;
        data.setSt1("" + NumberData.popupLocation);
        data.setSt2("" + mobileVerificationResponse.bonusAmt);
        data.setSt3("" + (int)NumberData.mobileVerificationType);
        data.setValue("" + NumberData.phoneNumber);

        if (!mobileVerificationResponse.eligibilityStatus)
        {
            NativeCall.Instance.showToast("Invalid OTP!");
            data.setName("InvalidOtpSeen");
            TrackingUtility.getInstance().trackAction(data);
            return;
        }

        if (otpPopup != null)
        {
            otpPopup.hidePopup();
            // Clearing isPopupOpen stops onAppResume from reopening the OTP popup after a
            // successful verification.
            otpPopup.setIsPopupOpen(false);
        }

        if (numberFetchingPopup != null)
        {
            numberFetchingPopup.hidePopup();
        }

        showLobbyBonosWindow(BonusWindow.WindowType.NUMBER_BONUS, "Congrats!\n You've got", mobileVerificationResponse.bonusAmt, 0, PopupLayer.Instance.layer3);

        data.setName("BonusPopupSeen");
        TrackingUtility.getInstance().trackAction(data);
    }

    /// <summary>
    /// In the UTP, UR or poker lobby, the conversion animation shows until that lobby's conversion
    /// flag is stored. Other scenes do nothing.
    /// </summary>
    public override void handleAccDetResponce(AccountDetailResponse acr)
    {

        ABFeatures abFeatures = GameData.Instance.getSocketMessage<ABFeatures>();
        if (BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE && !LocalStorageUtility.getBooleanValue("ConversionNUJUTP"))
        {
            Instance.showConversionAnimPopup();
        }
        else if (BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE && !LocalStorageUtility.getBooleanValue("ConversionNUJUR"))
        {
            Instance.showConversionAnimPopup();
        }
        else if (BaseController.Instance.currentSceneIndex == GameConstants.POKER_LOBBY_SCENE && !LocalStorageUtility.getBooleanValue("ConversionNUJUP"))
        {
            Instance.showConversionAnimPopup();
        }
    }

    /// <summary>
    /// Opens the rate-us popup immediately and records it. The isShow argument is not read here.
    /// </summary>
    public void showRateUsPopup(bool isShow)
    {
        RateUsScript rateUsScript = PrefabInstantiator.Instance.getLoadedPrefab<RateUsScript>(PopupLayer.Instance.layer1, false);
        rateUsScript.showPopup(0f);
        trackingRateUsShown();

    }
    /// <summary>
    /// Rebuilds the play buttons after the base class has processed the new lobby list.
    /// </summary>
    public override void onLobbyList(LobbyItemList lobbyList)
    {
        base.onLobbyList(lobbyList);
        addPlayNowButtons();

    }


    /// <summary>
    /// Empty hook for subclasses. It is called from onSceneLoad and again on each lobby list.
    /// </summary>
    protected virtual void addPlayNowButtons()
    {

    }

    /// <summary>
    /// Sends "RateUsShown" with st3 set to "gameId/label". For example, gameId 2 in the UR lobby
    /// gives "2/R_Lobby", and a scene outside the four lobbies gives "2/".
    /// </summary>
    void trackingRateUsShown()
    {
        string st3 = string.Empty;
        string gameType = string.Empty;

        bool isLobby = false;
        if (isLobby)
        {
            gameType = "TODO";
        }
        else
        {
            switch (BaseController.Instance.currentSceneIndex)
            {
                case GameConstants.UTP_LOBBY_SCENE: gameType = "TP_Lobby"; break;
                case GameConstants.UR_LOBBY_SCENE: gameType = "R_Lobby"; break;
                case GameConstants.POKER_LOBBY_SCENE: gameType = "P_Lobby"; break;
                case GameConstants.MAIN_LOBBY_SCENE: gameType = "M_Lobby"; break;
            }
        }
        st3 = GameData.Instance.gameId + "/" + gameType;

        TrackingData data = TrackingData.Instance;
        data.setSt1(string.Empty);
        data.setSt2(string.Empty);
        data.setSt3(st3);
        data.setName("RateUsShown");
        TrackingUtility.getInstance().trackAction(data);
    }

    public virtual void playNowButtonClicked(string btnName)
    {
    }

    public virtual void handleAvatarList(AvatarList avatarList)
    {
    }

    public virtual void onGetAllTemplateResponse(GetAllTemplateResponse response)
    {
    }

    public virtual void selectedNoLimitTemplate(TemplateDetailResponse template, bool isEligible)
    {
    }

    /// <summary>
    /// Asks the server for all templates of the current gameId. Subclasses can override it, and
    /// onSceneLoad calls it.
    /// </summary>
    protected virtual void sendTemplateRequest()
    {
        GetAllTemplate allTemplateRequest = new GetAllTemplate();
        allTemplateRequest.gameId = GameData.Instance.gameId;
        MessageHandler.Instance.sendMessage(allTemplateRequest);
    }


    /// <summary>
    /// Re-runs showTargetPopup whenever a target deal update arrives.
    /// </summary>
    public override void handleTargetDeal()
    {
        showTargetPopup();
    }

    public override void handleAdhocRes()
    {
    }

    /// <summary>
    /// Uses the cached TargetDealConfigResponse. A dealId of 0 hides the deal button. An unexpired
    /// deal fills the widget and, if allowed, plays its open animation.
    /// </summary>
    public void showTargetPopup()
    {
        TargetDealConfigResponse targetDealRes = GameData.Instance.getSocketMessage<TargetDealConfigResponse>();

        if (targetDealRes != null && targetDealRes.dealId == 0)
        {
            targetDealScript.dealBtn.gameObject.SetActive(false);
        }
        if (targetDealRes != null)
        {
            // DateTime.Now.Ticks divided by TicksPerMillisecond gives local-time milliseconds
            // since DateTime.MinValue, and that value is compared with dealExpiryTime.
            if (targetDealRes.dealExpiryTime - (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond) > 0)
            {

                targetDealScript.setData(targetDealRes);
                bool isShow = true;
                short prevSceneIndex = (short)sceneLoadData["PrevSceneIndex"];
                // Coming from any of the four lobby scenes skips the open animation. The deal data
                // is still set.
                if (prevSceneIndex == GameConstants.POKER_LOBBY_SCENE || prevSceneIndex == GameConstants.UTP_LOBBY_SCENE ||
                    prevSceneIndex == GameConstants.UR_LOBBY_SCENE || prevSceneIndex == GameConstants.MAIN_LOBBY_SCENE)
                {
                    isShow = false;
                }
                // The animation plays only when the deal popup is inactive and no switch-lobby
                // popup has been shown. It also turns the video-ad button off globally.
                if (!targetDealScript.popupScript.gameObject.activeSelf && isShow && !isSwitchLobbyShown)
                {
                    targetDealScript.openAnimation();
                    VideoAdHandler.instance.adButtonToDisplay = false;
                    if (videoAdlobbyBtn != null)
                    {
                        videoAdlobbyBtn.gameObject.SetActive(false);
                    }
                }
            }
        }

    }

    /// <summary>
    /// layer defaults to PopupLayer layer1. The close callback calls addBonusWindow, so queued
    /// bonuses show one after another. Once the queue is empty, the profile's chip bonus display
    /// refreshes.
    /// </summary>
    public void showLobbyBonosWindow(BonusWindow.WindowType bonusType, string bonusMessage, long chipsVal, long hammer, Transform layer = null)
    {
        if (layer == null)
        {
            layer = PopupLayer.Instance.layer1;
        }
        BonusWindow bWindow = PrefabInstantiator.Instance.getLoadedPrefab<BonusWindow>(layer, false);
        bWindow.setData(bonusType, bonusMessage, string.Empty, string.Empty, chipsVal, hammer);
        bWindow.popupCloseCallback = () =>
        {
            addBonusWindow();


            List<CommonMessage.BonusInfo> bonusInfo = GameData.Instance.bonusInfo;
            int size = bonusInfo.Count;
            if (size == 0 && LobbyPlayerProfile.Instance != null)
            {
                LobbyPlayerProfile.Instance.updateChipsBonus();
            }
        };
        bWindow.showPopup(5f);
    }

    public override void showAdhocMaxPopup()
    {

    }

    public override void showNotEnoughChipsPopup()
    {
    }

    /// <summary>
    /// Shows at most one bonus per call. It returns false while a bonus window is already active,
    /// when the queue is null, or when nothing matches. An empty queue refreshes the profile chips.
    /// </summary>
    protected bool addBonusWindow()
    {
        if (BonusWindow.Instance != null && BonusWindow.Instance.gameObject.activeSelf)
        {
            return false;
        }
        List<CommonMessage.BonusInfo> bonusInfo = GameData.Instance.bonusInfo;
        if (bonusInfo == null)
        {
            return false;
        }
        int size = bonusInfo.Count;
        if (size == 0 && LobbyPlayerProfile.Instance != null)
        {
            LobbyPlayerProfile.Instance.updateChips();
        }

        if (size > 0)
        {
            // Bonus types 1 to 4 are tried in priority order, and within each the first matching
            // entry wins. Example: types [4,2,2] give nothing at 1, then index 1 at 2; it is
            // removed and shown, leaving [4,2]. Entries with types outside 1 to 4 are never shown
            // and stay in the queue.
            for (int priority = 1; priority <= 4; priority++)
            {
                for (int i = 0; i < size; i++)
                {
                    CommonMessage.BonusInfo info = bonusInfo[i];
                    int type = (int)info.bonusType;
                    if (type == priority)
                    {
                        string message = string.Empty;
                        // Removal happens before the window opens, so the close callback's next
                        // addBonusWindow call sees the shortened queue.
                        removeBonusOfType(type);

                        BonusWindow.WindowType bType;
                        // SPECIAL, WELCOME and FACEBOOK keep their own window type. Any other
                        // matched value is shown as a daily bonus.
                        switch (type)
                        {
                            case (int)BonusWindow.WindowType.SPECIAL_BONUS: bType = BonusWindow.WindowType.SPECIAL_BONUS; break;
                            case (int)BonusWindow.WindowType.WELCOME_BONUS: bType = BonusWindow.WindowType.WELCOME_BONUS; break;
                            case (int)BonusWindow.WindowType.FACEBOOK_BONUS: bType = BonusWindow.WindowType.FACEBOOK_BONUS; break;
                            default: bType = BonusWindow.WindowType.DAILY_BONUS; break;
                        }

                        showLobbyBonosWindow(bType, message, info.chipAmount, info.forceToken);

                        return true;
                    }
                }
            }

        }
        return false;
    }

    /// <summary>
    /// Removes only the first entry of the given type. Because addBonusWindow scans from the start,
    /// that is the same entry it just picked.
    /// </summary>
    void removeBonusOfType(int type)
    {
        List<CommonMessage.BonusInfo> bonusInfo = GameData.Instance.bonusInfo;
        if (bonusInfo != null)
        {
            for (int i = 0; i < bonusInfo.Count; i++)
            {
                if (bonusInfo[i].bonusType == type)
                {
                    bonusInfo.RemoveAt(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// A claim with no chips shows no bonus and only sends the bonus-claim rate-us request.
    /// Otherwise the claim is turned into a BonusInfo, queued, and shown if no bonus window is
    /// open. Exceptions are logged, not rethrown.
    /// </summary>
    public virtual void onClaimDetailResponse(ClaimDetailResponse claimDetailResponse)
    {
        if (claimDetailResponse.chipsStck <= 0)
        {

            requestForRateUsPopup(true, 0);

            return;
        }

        try
        {
            CommonMessage.BonusInfo info = new CommonMessage.BonusInfo();
            info.receiverID = claimDetailResponse.receiverID;
            info.playerID = claimDetailResponse.playerID;
            // The claimed lobby bonus is shown by addBonusWindow as a daily bonus window.
            info.bonusType = (int)BonusWindow.WindowType.DAILY_BONUS;
            info.chipAmount = (int)claimDetailResponse.chipsStck;
            info.secChipAmount = (int)claimDetailResponse.goldChips;
            info.forceToken = claimDetailResponse.forceToken;
            info.statusPoint = claimDetailResponse.statusPoint;
            info.multiplier = claimDetailResponse.multiplier;
            info.previousChips = claimDetailResponse.previousChips;
            info.previousforceToken = claimDetailResponse.previodforceToken;

            // This adds to the shared queue in GameData.bonusInfo, creating and storing a fresh
            // list there when none exists yet.
            List<CommonMessage.BonusInfo> bonusInfo = GameData.Instance.bonusInfo;
            if (bonusInfo == null)
            {
                bonusInfo = new List<CommonMessage.BonusInfo>();
                GameData.Instance.bonusInfo = bonusInfo;
            }
            bonusInfo.Add(info);
            addBonusWindow();


            // Force-token claims are tracked with the claimed amount in st3 and the account's
            // current forceToken as value, or an empty value when no account details are cached.
            if (claimDetailResponse != null && claimDetailResponse.forceToken > 0 && claimDetailResponse.forceToken > 0)
            {
                TrackingData trackingData = TrackingData.Instance;
                trackingData.setSt1("ForceTokens");
                trackingData.setSt2(string.Empty);
                trackingData.setSt3("" + claimDetailResponse.forceToken);
                trackingData.setName("ForceBonus");
                string value = string.Empty;
                CommonMessage.AccountDetailResponse accDetailMessage = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
                if (accDetailMessage != null)
                {
                    value = "" + accDetailMessage.forceToken;
                }
                trackingData.setValue(value);
                TrackingUtility.getInstance().trackAction(trackingData);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("ClaimDetailResponse Error : " + e.Message + "\n" + e.StackTrace);
        }

    }

    /// <summary>
    /// In lobbies other than MainLobbyController, back is ignored while the switch-game overlay or
    /// the OTP popup is visible. When the profile's back-to-lobby button is visible, back triggers
    /// that button instead of the base behaviour. Exceptions are swallowed. The main lobby always
    /// uses the base behaviour.
    /// </summary>
    public override void onBackKeyPressed()
    {
        if (!(this is MainLobbyController))
        {
            if (PopupLayer.Instance.switchGameObj.activeSelf)
                return;

            if (otpPopup != null && otpPopup.isActiveAndEnabled)
            {
                return;
            }

            try
            {
                if (!LobbyPlayerProfile.Instance.backToLobby.gameObject.activeSelf)
                {
                    base.onBackKeyPressed();
                }
                else
                {
                    LobbyPlayerProfile.Instance.backToLobbyClicked();
                }
            }
            catch (System.Exception)
            {

            }

        }
        else
        {
            base.onBackKeyPressed();
        }


    }

    /// <summary>
    /// Forwards the pause duration to each child widget that exists, and reopens the OTP popup if
    /// it was open when the app paused.
    /// </summary>
    public override void onAppResume(long pauseTime)
    {
        base.onAppResume(pauseTime);
        if (lobbyBonusScript != null)
        {
            lobbyBonusScript.onAppResume(pauseTime);
        }
        if (targetDealScript != null)
        {

            targetDealScript.onAppResume(pauseTime);
        }
        if (playNowButtons != null)
        {
            playNowButtons.onAppResume(pauseTime);
        }
        if (otpPopup != null && otpPopup.isPopupOpen)
        {
            otpPopup.showPopup(0f);
        }
    }

    /// <summary>
    /// Records entry to the store from the lobby with fixed labels.
    /// </summary>
    public override void sendStoreTracking()
    {
        TrackingData data = TrackingData.Instance;
        data.setSt1("Store");
        data.setSt2("Display");
        data.setSt3("Lobby");

        data.setName("StoreEntered");

        TrackingUtility.getInstance().trackAction(data);

    }


    /// <summary>
    /// setFbTokenData runs before the base handler. Here it only logs the features and the sign-in
    /// group.
    /// </summary>
    public override void onABFeatures(ABFeatures abFeatures)
    {
        showLog("MMMM : onABFeatures : abFeature = " + abFeatures);
        setFbTokenData(abFeatures);

        base.onABFeatures(abFeatures);

    }

    public void setFbTokenData(ABFeatures abFeature)
    {
        showLog("MMMM : setFbTokenData : abFeature = " + abFeature + " : fBSigninGrp = " + fBSigninGrp);

    }
    /// <summary>
    /// When gameId is 3, sends "InsufficientLoaded" with the chip balance as value and minBuyIn in
    /// st3. Any other game sends "StoreLoad" with the balance in st2 and the tracking game ID in
    /// st3. The balance is left out when no account details are cached.
    /// </summary>
    public void trackNotEnoungChips(int minBuyIn)
    {
        CommonMessage.UCMainLobbyResponse ucMainLobbyResponse = GameData.Instance.getSocketMessage<CommonMessage.UCMainLobbyResponse>();
        CommonMessage.AccountDetailResponse accDetResp = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
        TrackingData data = TrackingData.Instance;
        if (GameData.Instance.gameId == 3)
        {
            data.setSt1("Store");
            if (accDetResp != null)
                data.setValue("" + accDetResp.chipsStck);
            data.setName("InsufficientLoaded");
            data.setSt3(minBuyIn.ToString());
        }
        else
        {
            data.setSt1("InSufficientChips");
            if (accDetResp != null)
                data.setSt2("" + accDetResp.chipsStck);
            data.setSt3("" + GamePlayUtils.Instance.getTrackGameID());
            data.setName("StoreLoad");
        }
        TrackingUtility.getInstance().trackAction(data);
    }

    /// <summary>
    /// st1 is "Auto" after a game switch and "Manual" otherwise. For gameId 0 the event is
    /// "LobbyExit", with st3 "1" and st2 set to the main-lobby tokens, overwriting the account
    /// chips. Other games send "LobbyLoaded", with the exchange rate in st3 and chips in st2.
    /// </summary>
    void trackGameLobbyData()
    {
        CommonMessage.UCMainLobbyResponse ucMainLobbyResponse = GameData.Instance.getSocketMessage<CommonMessage.UCMainLobbyResponse>();
        CommonMessage.AccountDetailResponse accDetResp = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
        CommonMessage.ABFeatures abFeatures = GameData.Instance.getSocketMessage<ABFeatures>();
        long chipsBalance = 0;
        TrackingData data = TrackingData.Instance;
        if (GameData.Instance.isSwitchGame)
        {
            data.setSt1("Auto");
        }
        else
        {
            data.setSt1("Manual");
        }
        data.setSt2(string.Empty);
        if (GameData.Instance.gameId == 0)
        {
            data.setSt3("1");
        }
        else if (abFeatures != null)
        {
            data.setSt3("" + abFeatures.exchangeRate);
        }

        if (GameData.Instance.gameId == 0)
        {
            data.setName("" + GamePlayUtils.Instance.getTrackGameID() + "/LobbyExit");
        }
        else
        {
            data.setName("" + GamePlayUtils.Instance.getTrackGameID() + "/LobbyLoaded");
        }
        if (accDetResp != null)
        {
            chipsBalance = accDetResp.chipsStck;
            data.setSt2("" + accDetResp.chipsStck);
        }
        if (GameData.Instance.gameId == 0)
        {
            if (ucMainLobbyResponse != null)
            {
                chipsBalance = ucMainLobbyResponse.tokens;
                data.setSt2("" + ucMainLobbyResponse.tokens);
            }
        }
        TrackingUtility.getInstance().trackAction(data);
    }

    /// <summary>
    /// Sends "EnterLobby" with the balance as value. That is account chips, or main-lobby tokens
    /// when gameId is 0 and that response is cached, or 0 when neither is available.
    /// </summary>
    private void LobbyLoaded()
    {
        CommonMessage.UCMainLobbyResponse ucMainLobbyResponse = GameData.Instance.getSocketMessage<CommonMessage.UCMainLobbyResponse>();
        CommonMessage.AccountDetailResponse accDetResp = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
        long chipsBalance = 0;
        if (accDetResp != null)
        {
            chipsBalance = accDetResp.chipsStck;
        }
        if (GameData.Instance.gameId == 0)
        {
            if (ucMainLobbyResponse != null)
            {
                chipsBalance = ucMainLobbyResponse.tokens;
            }
        }
        TrackingData data = TrackingData.Instance;
        if (GameData.Instance.isSwitchGame)
        {
            data.setSt1("Auto");
        }
        else
        {
            data.setSt1("Manual");
        }
        data.setSt3("" + GamePlayUtils.Instance.getTrackGameID());
        data.setName("EnterLobby");
        data.setValue("" + chipsBalance);
        TrackingUtility.getInstance().trackAction(data);
    }

    /// <summary>
    /// Never runs on the main lobby, and is skipped when a cached ChangeLobbyMessage has gid 2. The
    /// popup opens from and closes to the header's info button in 0.8 s each way, and closing it
    /// resets the profile chips position.
    /// </summary>
    public void showConversionAnimPopup()
    {
        if (this is MainLobbyController)
            return;

        ChangeLobbyMessage limsg = GameData.Instance.getSocketMessage<ChangeLobbyMessage>();
        if (limsg != null)
        {
            if (limsg.gid == 2)
            {
                return;
            }
        }
        ConversionAnimPopup conversionpopup = PrefabInstantiator.Instance.getLoadedPrefab<ConversionAnimPopup>(PopupLayer.Instance.layer1, false);
        conversionpopup.openClosePoint = LobbyHeader.Instance.InfoButton;
        conversionpopup.openFromPointDuration = 0.8f;
        conversionpopup.closeToPointDuration = 0.8f;
        conversionpopup.showPopup(7);
        // setData goes through the static ConversionAnimPopup.Instance after showPopup, not
        // through the local reference.
        ConversionAnimPopup.Instance.setData();
        conversionpopup.popupCloseCallback = () =>
        {
            LobbyPlayerProfile.Instance.resetChipsPosition(true);
        };
    }

    /// <summary>
    /// Moves the profile back under layer1, for example after another view has reparented it.
    /// </summary>
    public void resetPlayerProfilePosition()
    {
        LobbyPlayerProfile.Instance.transform.SetParent(layer1.transform);
    }

    /// <summary>
    /// Shows nothing directly. It sends a type 1 account request, and showConversionPopup decides
    /// which popup to open from the response.
    /// </summary>
    public override void showInfoPopup(float autoCloseTimeInSeconds = 0f)
    {
        CommonMessage.CommonAccountUxRequest request = new CommonMessage.CommonAccountUxRequest();
        request.type = (int)CommonMessage.CommonAccountUxType.Account_Type_1;
        MessageHandler.Instance.sendMessage(request);
    }

    /// <summary>
    /// Type 1 opens the info popup. Type 2 opens the conversion popup anchored to the info button
    /// with argument 15. Any other type is ignored.
    /// </summary>
    public void showConversionPopup(CommonMessage.CommonAccountUxResponse response)
    {
        if (response.type == (int)CommonMessage.CommonAccountUxType.Account_Type_1)
        {
            ConversionInfoPopupScript conversionInfoPopupScript = PrefabInstantiator.Instance.getLoadedPrefab<ConversionInfoPopupScript>(PopupLayer.Instance.layer2, false);
            conversionInfoPopupScript.setData(response);
            conversionInfoPopupScript.showPopup(0f);
        }
        else if (response.type == (int)CommonMessage.CommonAccountUxType.Account_Type_2)
        {
            ConversionPopup conversionpopup = PrefabInstantiator.Instance.getLoadedPrefab<ConversionPopup>(PopupLayer.Instance.layer2, false);
            conversionpopup.openClosePoint = LobbyHeader.Instance.InfoButton;
            conversionpopup.setData(response);
            conversionpopup.showPopup(15);
        }
    }

    /// <summary>
    /// Asks the server whether the video-ad button should show for the current game.
    /// ShowVideoResponse handles the answer.
    /// </summary>
    public void CheckVideoAdButtonToShow()
    {
        VideoToShowReq request = new VideoToShowReq();
        request.gameId = GameData.Instance.gameId;
        MessageHandler.Instance.sendMessage(request);
    }

    /// <summary>
    /// Changes vsr in place. A stored once-watched flag turns a false answer into true, but a
    /// visible target deal forces false. When true, the button is loaded on top of layer1 and both
    /// ad flags are enabled. When false, both flags and the once-watched flag are cleared.
    /// </summary>
    public void ShowVideoResponse(VideoToShowResponse vsr)
    {
        if (!vsr.showVideo && LocalStorageUtility.getBooleanValue("DID_VIDEO_ONCEWATCHED"))
        {
            vsr.showVideo = true;
        }

        // && binds tighter than ||, so each side does its own null check before touching dealBtn.
        if (targetDealScript != null && targetDealScript.dealBtn.IsActive() || targetDealScript != null && targetDealScript.dealBtn.gameObject.activeSelf)
        {
            ParentController.showLog("nsks 1 targetDealScript running");
            vsr.showVideo = false;
        }

        if (targetDealScript != null && targetDealScript.transform.GetChild(0).gameObject.activeInHierarchy)
        {
            ParentController.showLog("nsks 2 targetDealScript running");
            vsr.showVideo = false;
        }

        if (vsr.showVideo)
        {
            videoAdlobbyBtn = PrefabInstantiator.Instance.getLoadedPrefab<VideoAdLobbyButton>(layer1.transform);
            videoAdlobbyBtn.transform.SetAsLastSibling();

            TrackingData trackingData = TrackingData.Instance;
            trackingData.setSt1("Lobby");
            trackingData.setSt3("VideoAd");
            trackingData.setName("VideoAdEnabled");
            TrackingUtility.getInstance().trackAction(trackingData);
            VideoAdHandler.instance.showAdButtonInAwesomePopup = true;
            VideoAdHandler.instance.adButtonToDisplay = true;
        }
        else
        {
            VideoAdHandler.instance.adButtonToDisplay = false;
            VideoAdHandler.instance.showAdButtonInAwesomePopup = false;
            CommonLibrary.LocalStorageUtility.storeLocally("DID_VIDEO_ONCEWATCHED", false);
        }
    }

    /// <summary>
    /// Changes scene straight to the given game ID through BaseController.
    /// </summary>
    public void switchGameTable(short targetGameID)
    {
        BaseController.SwitchScene(targetGameID);
    }

    /// <summary>
    /// Marks the switch-lobby popup as shown, which suppresses later rate-us and target-deal
    /// popups. autoclosure divided by 1000 is passed to showPopup before the response data is
    /// applied.
    /// </summary>
    public void onSwitchPopupRes()
    {
        isSwitchLobbyShown = true;
        SwithLobbyPopupScript switchLobbyscript = PrefabInstantiator.Instance.getLoadedPrefab<SwithLobbyPopupScript>(PopupLayer.Instance.layer2, false);
        switchLobbyscript.showPopup(SwitchPopUpResponseCommon.Instance.autoclosure / 1000);
        switchLobbyscript.setSwitchPopResData();
    }

    /// <summary>
    /// After the base handling, mega-bonus tags are removed from every play button and the reward
    /// popup is shown 80 units below centre. The cached MegaBonusDetails is removed, so a later
    /// onSceneLoad won't show the new-bonus popup for it.
    /// </summary>
    public override void megaBonusClaimResponseHandler(CommonMessage.MegaBonusClaimResponse megaBonusClaimResponse)
    {
        base.megaBonusClaimResponseHandler(megaBonusClaimResponse);
        List<PlayButton> buttonList = PlayNowButtons.Instance.getButtons();
        for (int i = 0; i < buttonList.Count; i++)
        {
            buttonList[i].ShowMegaBonusTag(false);
        }
        MegaBonusGotBonus megaBonusScript = PrefabInstantiator.Instance.getLoadedPrefab<MegaBonusGotBonus>(PopupLayer.Instance.layer2, false);
        megaBonusScript.setData(megaBonusClaimResponse.gid, megaBonusClaimResponse.rewardAmt);
        megaBonusScript.transform.localPosition = new Vector3(0, -80, 0);
        megaBonusScript.showPopup(10f);
        GameData.Instance.removeSocketMessage<CommonMessage.MegaBonusDetails>();
    }

    /// <summary>
    /// Turns the tag on only for buttons whose data flags it. Buttons already tagged are not
    /// cleared here.
    /// </summary>
    public override void megaBonusDetailsHandler(CommonMessage.MegaBonusDetails megaBonusDetails)
    {
        base.megaBonusDetailsHandler(megaBonusDetails);
        List<PlayButton> buttonList = PlayNowButtons.Instance.getButtons();
        for (int i = 0; i < buttonList.Count; i++)
        {
            if (buttonList[i].getButtonData().showMegaBonusTag)
            {
                buttonList[i].ShowMegaBonusTag(true);
            }
        }
    }
}
