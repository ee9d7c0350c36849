/*
 * Runs the main lobby scene. On each scene load it hides the play-now buttons, drops cached boot
 * and template messages, refreshes chips, may send a bonus Claim and a one-time account UX
 * request, and queues the adhoc, upgrade-marker and returning-bonus checks. Play-now buttons are
 * built from the item list in the cached UCMainLobbyResponse. A click loads that game's assets,
 * fades the buttons out and switches scene. playNowCanvasGroup is shared between the fade-in after
 * load and the fade-out before a scene switch, and most other state comes from messages cached in
 * GameData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommonMessage;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MainLobbyController : LobbyParentController
{
    [SerializeField]
    private Animator mainLogoAnimator;
    /// <summary>
    /// Alpha of the first child of playNowButtons. It is set to 0 on scene load, tweened to 1 by
    /// FadeAnimForButtons and back to 0 by ShowBtnShrinkAnim.
    /// </summary>
    private CanvasGroup playNowCanvasGroup;

    /// <summary>
    /// Casts the shared ParentController.instance, so it is null whenever the current controller is
    /// not a MainLobbyController.
    /// </summary>
    public static new MainLobbyController Instance
    {
        get { return ParentController.instance as MainLobbyController; }
    }

    void Start()
    {
        base.Start();
        // The Claim sent from onSceneLoad carries GameData.gameId, which is reset to 0 here.
        GameData.Instance.gameId = 0;
        mainLogoAnimator.enabled = true;
    }

    public override void onSceneLoad(Dictionary<string, object> loadData)
    {
        base.onSceneLoad(loadData);

        killConversionRelatedAnimation();

        // Looked up again on every load because the button container's children can change. The
        // alpha starts at 0 so the delayed fade-in has something to reveal.
        playNowCanvasGroup = playNowButtons.transform.GetChild(0).GetComponent<CanvasGroup>();
        playNowCanvasGroup.alpha = 0f;

        // Removing these cached responses means that code reading them later gets null rather than
        // data from an earlier boot.
        GameData.Instance.removeSocketMessage<CommonMessage.NLBootResponse>();
        GameData.Instance.removeSocketMessage<CommonMessage.GetAllTemplateResponse>();
        LobbyPlayerProfile.Instance.updateChips(false);

        CommonMessage.AdhocMessageResponse temp = GameData.Instance.getSocketMessage<CommonMessage.AdhocMessageResponse>();
        if (temp != null)
        {
            AdhocIconScript script = PrefabInstantiator.Instance.getLoadedPrefab<AdhocIconScript>(layer1.transform, true);
            showAdhocPopup();
        }

        // The boxed value must be a short: a missing key throws KeyNotFoundException, and any
        // other boxed type throws InvalidCastException on unboxing.
        short prevSceneIndex = (short)sceneLoadData["PrevSceneIndex"];
        // 4, 6 and 8 are the scene ids playNowButtonClicked switches to for TEEN PATTI, RUMMY and
        // POKER. For example, a prevSceneIndex of 6 skips the bonus check entirely. The
        // UCMainLobbyResponse read below must be cached, because it is dereferenced without a null
        // check.
        if ((prevSceneIndex != 4) && (prevSceneIndex != 6) && (prevSceneIndex != 8))
        {
            CommonMessage.UCMainLobbyResponse mainLobbyResponse = GameData.Instance.getSocketMessage<CommonMessage.UCMainLobbyResponse>();
            // lastbonustime is compared in milliseconds: Ticks divided by TicksPerMillisecond. A
            // value of zero or below means the bonus is due, so a Claim is sent.
            long timeLeft = mainLobbyResponse.lastbonustime - (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond);
            if (timeLeft <= 0)
            {
                CommonMessage.Claim messageObj = new CommonMessage.Claim();
                messageObj.gameId = GameData.Instance.gameId;
                MessageHandler.Instance.sendMessage(messageObj);
            }
        }

        // Runs once per player on this device. If the flag was set while player 5 was stored and
        // player 7 now logs in, the ids differ, so the request is sent again and 7 becomes the
        // stored id.
        if (!CommonLibrary.LocalStorageUtility.getBooleanValue("IsConversionNUJShown") || CommonLibrary.UserData.Instance.playerID != CommonLibrary.LocalStorageUtility.getIntValue("conversionUserId"))
        {
            CommonMessage.CommonAccountUxRequest commonAccountUxRequest = new CommonMessage.CommonAccountUxRequest();
            commonAccountUxRequest.type = 0;
            MessageHandler.Instance.sendMessage(commonAccountUxRequest);
            CommonLibrary.LocalStorageUtility.storeLocally("conversionUserId", (int)CommonLibrary.UserData.Instance.playerID);
            CommonLibrary.LocalStorageUtility.storeLocally("IsConversionNUJShown", true);
        }

        // Multi-permission tracking happens only when arriving from scene 1 or 2.
        if (prevSceneIndex == 2 || prevSceneIndex == 1)
        {
            NativeCall.Instance.trackMultiPermision();
        }

        clearPredefinedChatData();
        // Invoke looks the method up by its string name, so renaming FadeAnimForButtons stops the
        // fade silently. The buttons start fading 0.35 s after load and stay invisible until then.
        Invoke("FadeAnimForButtons", 0.35f);
        sendURtoUCNujSeen();
        checkForReturningBonusPopup();
    }

    public void sendURtoUCNujSeen()//send marker after opening other game from UC after UR NUJ
    {
        if (Application.identifier.Equals("com.evsanor.ultimaterummy.playstore") 
            || Application.identifier.Equals("com.evsanor.ultimaterummy.ios"))
        {
            ChangeLobbyMessage changeLobbyMessage = GameData.Instance.getSocketMessage<CommonMessage.ChangeLobbyMessage>();
            RummyMessage.URUpgradeNUJ nuj = GameData.Instance.getSocketMessage<RummyMessage.URUpgradeNUJ>();
            // The marker needs both a cached ChangeLobbyMessage whose gid is UR_GAME_ID and a
            // cached URUpgradeNUJ.
            if (changeLobbyMessage != null && changeLobbyMessage.gid == GameConstants.UR_GAME_ID && nuj != null)
            {
                URUpgradeNUJSeen message = new URUpgradeNUJSeen();
                MessageHandler.Instance.sendMessage(message);
                // Resetting gid to 0 and storing the message back makes the gid check fail on
                // later loads, so the marker is sent at most once per cached message.
                changeLobbyMessage.gid = 0;
                GameData.Instance.setSocketMessage(changeLobbyMessage);
            }
        }
    }
    private void FadeAnimForButtons()
    {
        // Tweens alpha from its current value to 1 over 0.8 s. DOTween.KillAll in
        // playNowButtonClicked stops this tween if it is still running.
        DOTween.To(() => playNowCanvasGroup.alpha, (x) => playNowCanvasGroup.alpha = x, 1, 0.8f);
    }

    public override void showAdhocMaxPopup()
    {
        GamePlayUtils.playButtonClickSound();
        AdhocBasePopup popup = PrefabInstantiator.Instance.getLoadedPrefab<AdhocBasePopup>(PopupLayer.Instance.layer2, false);
        popup.openAnimation();
    }

    /// <summary>
    /// The override has an empty body, so the main lobby sends no template request.
    /// </summary>
    protected override void sendTemplateRequest()
    {
        //dont send this  
    }

    public override void handleAccDetResponce(CommonMessage.AccountDetailResponse acr)
    {
        base.handleAccDetResponce(acr);

        // Turns the remaining duration into an absolute deadline in milliseconds and then
        // subtracts now again. For example, a duration of 60000 at now = 1,000,000 becomes
        // 1,060,000, and setBonusTime receives about 60000.
        acr.timeduration = acr.timeduration + (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond);
        lobbyBonusScript.setBonusTime(acr.timeduration - (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond));
        AppsFlyer_init.instance.trackReturningPlayer(acr.dayReturnCount);
        addBonusWindow();
    }

    public override void handleAdhocRes()
    {
        showAdhocPopup();
    }

    public override void onPaymentCompleteResponse(CommonMessage.PaymentCompleteResponse response)
    {
        base.onPaymentCompleteResponse(response);
    }

    public override void onPaymentInitResponse(CommonMessage.PaymentInitResponse pir)
    {
        base.onPaymentInitResponse(pir);
    }

    protected override void addPlayNowButtons()
    {
        CommonMessage.UCMainLobbyResponse uCMainLobbyResponse = GameData.Instance.getSocketMessage<CommonMessage.UCMainLobbyResponse>();
        // With no cached UCMainLobbyResponse, setButtons is not called and the existing buttons
        // stay as they are.
        if (uCMainLobbyResponse != null)
        {
            List<int> _plnowItemList = uCMainLobbyResponse.mainLobbyItemList;
            List<PlayButtonData> _buttonList = new List<PlayButtonData>();

            CommonMessage.MegaBonusDetails megaBonusResponse = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails>();

            // Ids 1, 2, 3 and 5 map to TEEN PATTI, RUMMY, POKER and TWENTY NINE; any other id gets no button.
            // Names must match the cases in playNowButtonClicked.
            for (int _k = 0; _k < _plnowItemList.Count; _k++)
            {
                PlayButtonData _btnData = new PlayButtonData();

                // Every button gets the same font size.
                _btnData.fontSize = 40;

                bool isKnownGame = true;

                _btnData.showMegaBonusTag = false;

                // The mega bonus tag needs three things: a cached MegaBonusDetails, the
                // isMegaBonusEnabled flag, and a gid equal to this item's id. For example, with
                // mega gid UR_GAME_ID, the RUMMY button is tagged and the others are not.
                if (megaBonusResponse != null)
                {
                    if (GameData.Instance.isMegaBonusEnabled)
                    {
                        if (megaBonusResponse.gid == _plnowItemList[_k])
                        {
                            _btnData.showMegaBonusTag = true;
                        }
                    }
                }

                switch (_plnowItemList[_k])
                {
                    case GameConstants.UTP_GAME_ID:
                        _btnData.buttonName = "TEEN PATTI";
                        break;

                    case GameConstants.UR_GAME_ID:
                        _btnData.buttonName = "RUMMY";
                        break;

                    case GameConstants.POKER_GAME_ID:
                        _btnData.buttonName = "POKER";
                        break;

                    case GameConstants.TWENTYNINE_GAME_ID:
                        _btnData.buttonName = GamePlayConstants.BTN_TWENTYNINE;
                        break;

                    default:
                        isKnownGame = false;
                        break;
                }
                // Buttons keep the order of mainLobbyItemList, and unknown ids are dropped without
                // leaving a gap.
                if (isKnownGame)
                {
                    _buttonList.Add(_btnData);
                }
            }
            playNowButtons.setButtons(_buttonList);
        }
    }

    /// <summary>
    /// Each known name starts an async asset load and returns at once. The scene switches only in
    /// the load callback, and only when the status is k_eLoaded; any other status leaves the lobby
    /// as it is.
    /// </summary>
    public override void playNowButtonClicked(string btnName)
    {

        short gameID = 0;
        short gameSceneID = 0;
        // Stops every running DOTween tween, including the button fade-in, before the exit fade
        // starts.
        DOTween.KillAll();

        switch (btnName)
        {
            case "TEEN PATTI":
                gameID = 1;
                gameSceneID = 4;
                GameLoader.Instance.loadGameAssetsAsync(gameID, (x, y) =>
                {   
                    if (y == GameLoaderConstants.LoadStatus.k_eLoaded)
                    {
                        PopupLayer.Instance.enableBusyCursor = true;
                        StartCoroutine(ShowBtnShrinkAnim(gameSceneID, gameID));
                    }
                });
                // The return keeps the direct switch below from also running for a game whose
                // assets are still loading.
                return;
            case "RUMMY":
                gameID = 2;
                gameSceneID = 6;
                GameLoader.Instance.loadGameAssetsAsync(gameID, (x, y) =>
                {
                    if (y == GameLoaderConstants.LoadStatus.k_eLoaded)
                    {
                        PopupLayer.Instance.enableBusyCursor = true;
                        StartCoroutine(ShowBtnShrinkAnim(gameSceneID, gameID));
                    }
                });
                return;
            case "POKER":
                gameID = 3;
                gameSceneID = 8;
                GameLoader.Instance.loadGameAssetsAsync(gameID, (x, y) =>
                {
                    if (y == GameLoaderConstants.LoadStatus.k_eLoaded)
                    {
                        PopupLayer.Instance.enableBusyCursor = true;
                        StartCoroutine(ShowBtnShrinkAnim(gameSceneID, gameID));
                    }
                });
                return;
            case GamePlayConstants.BTN_TWENTYNINE:
                gameID = GameConstants.TWENTYNINE_GAME_ID;
                gameSceneID = GameConstants.TWENTYNINE_LOBBY_SCENE;
                GameLoader.Instance.loadGameAssetsAsync(gameID, (x, y) =>
                {
                    if (y == GameLoaderConstants.LoadStatus.k_eLoaded)
                    {
                        PopupLayer.Instance.enableBusyCursor = true;
                        StartCoroutine(ShowBtnShrinkAnim(gameSceneID, gameID));
                    }
                });
                return;
        }
        // A name with no matching case leaves both ids at 0 and reaches this check, then the
        // direct switch below.
        if (gameSceneID > 12)
        {
            return;
        }

        PopupLayer.Instance.enableBusyCursor = true;
        BaseController.SwitchScene(gameSceneID, null);
        GamePlayUtils.Instance.sendAccountDetails(gameID);
    }

    /// <summary>
    /// Fades the buttons out and only then changes scene and sends account details for gameID.
    /// </summary>
    IEnumerator ShowBtnShrinkAnim(short gameSceneID, short gameID)
    {
        playNowCanvasGroup = playNowButtons.transform.GetChild(0).GetComponent<CanvasGroup>();
        DOTween.To(() => playNowCanvasGroup.alpha, (x) => playNowCanvasGroup.alpha = x, 0f, 0.3f);
        // Waits 0.1 s longer than the 0.3 s fade, so the buttons are fully transparent before the
        // scene switch.
        yield return new WaitForSeconds(0.4f);
        BaseController.SwitchScene(gameSceneID, null);
        GamePlayUtils.Instance.sendAccountDetails(gameID);

    }

    /// <summary>
    /// The icon is fetched only when an adhoc message is cached. The popup is always fetched, but
    /// it is opened only while isAdhocShow is false.
    /// </summary>
    public void showAdhocPopup()
    {
        CommonMessage.AdhocMessageResponse temp = GameData.Instance.getSocketMessage<CommonMessage.AdhocMessageResponse>();
        if (temp != null)
        {
            AdhocIconScript script = PrefabInstantiator.Instance.getLoadedPrefab<AdhocIconScript>(layer1.transform, true);
        }
        AdhocBasePopup popup = PrefabInstantiator.Instance.getLoadedPrefab<AdhocBasePopup>(PopupLayer.Instance.layer2, false);
        // Setting isAdhocShow makes this block run once per GameData flag. Later calls from
        // handleAdhocRes or from scene loads fetch the popup but do not open it.
        if (!GameData.Instance.isAdhocShow)
        {
            popup.openAnimation();
            BaseController.Instance.showCustomPermissinWindow();
            GameData.Instance.isAdhocShow = true;
        }
    }

    public void showReturningBonusPopup(CommonMessage.ReturningBonusResponse rbResponse)
    {
        showLog("Dbg Main Lobby showReturningBonusPopup: ");
        ReturningBonusPopup popup = PrefabInstantiator.Instance.getLoadedPrefab<ReturningBonusPopup>(PopupLayer.Instance.layer2, false);
        // As the first sibling, the popup draws beneath any popups already on layer2.
        popup.transform.SetAsFirstSibling();
        popup.setData(rbResponse);
        popup.showPopup(0f);
    }

    private void killConversionRelatedAnimation()
    {
        LobbyPlayerProfile.Instance.killConversionAnimation();
    }

    /// <summary>
    /// Shows the returning bonus popup at most once per device. The shared local storage flag is
    /// not tied to a player id.
    /// </summary>
    private void checkForReturningBonusPopup()
    {


        showLog("Dbg:Main Lobby checkForReturningBonusPopup ");
        CommonMessage.ReturningBonusResponse message = GameData.Instance.returningBonusResponse;

        if (message != null)
        {
            bool isRBShown = CommonLibrary.LocalStorageUtility.getBooleanValue("returningBonusPopupShown");

            bool isNewUser = GameData.Instance.isNewUser;
            bool isComingFromGS = GameData.Instance.isComingFromGS;

            showLog("Dbg:checkForReturningBonusPopup isNewUser: " + isNewUser);
            showLog("Dbg:isComingFromGS : " + isComingFromGS);
            showLog("Dbg:isRBShown : " + isRBShown);

            // New users see the popup only when isComingFromGS is set. If a new user arrives
            // without that flag, nothing is shown and the flag stays false, so a later load can
            // still show it. Users who are not new see it whenever the flag is false.
            if (isNewUser)
            {
                if (isComingFromGS)
                {
                    if (isRBShown == false)
                    {
                        showReturningBonusPopup(message);
                        CommonLibrary.LocalStorageUtility.storeLocally("returningBonusPopupShown", true);
                    }
                }
            }
            else
            {
                if (isRBShown == false)
                {
                    showReturningBonusPopup(message);
                    CommonLibrary.LocalStorageUtility.storeLocally("returningBonusPopupShown", true);
                }
            }
        }

    }
}
