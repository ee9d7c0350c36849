/*
 * Runs the rummy lobby screen: each scene load resets per-visit state, refreshes chips, sets up
 * the contextual deal widget and checks a series of one-time popups (returning bonus, upgrade
 * notice, tournament results). Stake lists depend on two asynchronous server replies, the template
 * list and the no-limit boot response, and the boot response is applied by whichever handler sees
 * both present, with usedNLBootResponse marking that it was applied. Play-now buttons are built
 * from the stored lobby item list, and their clicks open a table, request boot templates or a
 * tournament list, or open help. Bet-rummy templates (fixedLimit 8) are merged into, and later
 * stripped from, the NLBootResponse held in GameData, which these handlers share.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CommonLibrary;
using System.IO;

public class RummyLobbyController : LobbyParentController
{
    /// <summary>
    /// Set true once a stored NLBootResponse has been applied to the buttons; handleNLBootRes sets
    /// it back to false when the template list has not arrived yet, so onGetAllTemplateResponse
    /// applies the boot response later.
    /// </summary>
    bool usedNLBootResponse = false;
	/// <summary>
	/// Set when the multiple-stakes boot request goes out, so onABFeatures and sendTemplateRequest
	/// don't both send it; it is not cleared in this class, so the request is sent at most once per
	/// controller instance.
	/// </summary>
	bool requestedNLBootResponse = false;
	/// <summary>
	/// Deals rummy list popup last opened by showDealsRummyPopup; onTournamentJoinClick hides it
	/// before leaving the lobby.
	/// </summary>
	DealsRummyPopup dealsRummyPopup;
    #region UR Relatedq
    [SerializeField]
    Animator mainLogoAnimator;
    [SerializeField]
    GameObject Rummy_Name;
    [SerializeField]
    WelcomeNewUR WelcomeNewUR;
    [SerializeField]
    URtoUCNuj URtoUCNuj;

    #endregion

    /// <summary>
    /// Canvas group of the first child of playNowButtons, looked up on every scene load.
    /// </summary>
    CanvasGroup playNowCanvasGroup;
    /// <summary>
    /// Cleared on each scene load and set once onNLBootResponse has added stake choices to a
    /// play-now button (the non-bet-rummy path only).
    /// </summary>
    public bool IsNlBootResponseConsumed = false;

	/// <summary>
	/// Casts the shared ParentController.instance, so this yields null whenever the active
	/// controller is some other type.
	/// </summary>
	public static RummyLobbyController Instance
	{
		get{
			return ParentController.instance as RummyLobbyController;
		}
	}
    void OnEnable()
    {
        // Runs every time the component is enabled, not only on scene load, so the logo animation
        // replays after each re-enable.
        StartCoroutine(LobbyParentController.Instance.LogoAnimFunc(mainLogoAnimator, Rummy_Name, "rummy"));
    }
	public override void onSceneLoad (Dictionary<string, object> loadData)
	{
		// Base handling runs first so inherited fields such as playNowButtons and layer1 are ready
		// before the steps below use them.
		base.onSceneLoad (loadData);
        IsNlBootResponseConsumed = false;
        playNowCanvasGroup = playNowButtons.transform.GetChild(0).GetComponent<CanvasGroup>();
        // The first play-now child starts fully transparent.
        playNowCanvasGroup.alpha = 0f;
        LobbyPlayerProfile.Instance.updateChips ();
		getPredefinedChatData();
		// The widget is created before showContextualDealWindow, which sets data on
		// contextualDealScript; passing true sets its isHidePopup flag.
		initContextualDeal();
		showContextualDealWindow(true);
        checkForURtoUCNuj();
        // The tournament table check only does work after returning from a game;
        // showTournamentsTable also checks the deals-rummy and exit flags.
        showTournamentsTable(RummyGameData.Instance.isReturningFromGame);
		checkTournamentRankPopup();
		checkTournamentSelectionPopup();
        checkForReturningBonusPopup();
		NumberData.popupLocation = 3;
	}

    /// <summary>
    /// Shows the returning bonus popup at most once per local storage. New users see it only when
    /// also coming from GS; everyone else sees it whenever it hasn't been shown. Example: isNewUser
    /// true and isComingFromGS false shows nothing and leaves the flag unset, so a later visit can
    /// still show it.
    /// </summary>
    void checkForReturningBonusPopup()
    {
        ParentController.showLog("Nsks:RummyLobby checkForReturningBonusPopup ");
        CommonMessage.ReturningBonusResponse rbResponse = GameData.Instance.returningBonusResponse;
        if (rbResponse != null)
        {
            bool isRBShown = LocalStorageUtility.getBooleanValue("returningBonusPopupShown");
            bool isNewUser = GameData.Instance.isNewUser;
            bool isComingFromGS = GameData.Instance.isComingFromGS;
            ParentController.showLog("Nsks:checkForReturningBonusPopup isNewUser: " + isNewUser);
            ParentController.showLog("Nsks:isComingFromGS : " + isComingFromGS); 
            ParentController.showLog("Nsks:isRBShown : " + isRBShown); 
            if (isNewUser)
            {
                if (isComingFromGS && !isRBShown)
                {
                    //show popup
                    showReturningBonusPopup(rbResponse);
                    // The flag is stored only after showing, so a skipped case leaves the popup
                    // available for the next lobby load.
                    LocalStorageUtility.storeLocally("returningBonusPopupShown", true);
                }
            }
            else if (!isRBShown)
            {//show popup
                showReturningBonusPopup(rbResponse);
                LocalStorageUtility.storeLocally("returningBonusPopupShown", true);
            }
        }
    }

    public void showReturningBonusPopup(CommonMessage.ReturningBonusResponse rbResponse)
    {
        ParentController.showLog("Nsks Rummy Lobby showReturningBonusPopup: ");
        ReturningBonusPopup popup = PrefabInstantiator.Instance.getLoadedPrefab<ReturningBonusPopup>(PopupLayer.Instance.layer3);
        // Sibling index 1 draws it just above the first child of layer3 and beneath any later
        // children.
        popup.transform.SetSiblingIndex(1);
        popup.setData(rbResponse);
        popup.showPopup();
    }
    #region RUMMY_RELATED

  /// <summary>
  /// Acts only when the stored lobby-change message is for the UR game. On a known device the
  /// welcome popup is shown and tracked once per player ID; on a new device the same flag is stored
  /// without showing anything. The DIRECT_URLOBBY event is tracked once per local storage, new
  /// device or not.
  /// </summary>
  void checkForWelcomeAnim()
    {
        CommonMessage.ChangeLobbyMessage chgLobbyMessage = GameData.Instance.getSocketMessage<CommonMessage.ChangeLobbyMessage>();

        if (chgLobbyMessage != null && chgLobbyMessage.gid == GameConstants.UR_GAME_ID)
        {
            if (!chgLobbyMessage.newDevice && LocalStorageUtility.getBooleanValue("WELCOME_NEW_UR" + UserData.Instance.playerID)==false)
            {
                WelcomeNewUR = PrefabInstantiator.Instance.getLoadedPrefab<WelcomeNewUR>(PopupLayer.Instance.layer3);
                // Toggling the object off and on forces its disable and enable callbacks to run
                // even when the loaded prefab was already active.
                WelcomeNewUR.gameObject.SetActive(false);
                WelcomeNewUR.gameObject.SetActive(true);
                WelcomeNewUR.transform.SetAsFirstSibling();
                LocalStorageUtility.storeLocally("WELCOME_NEW_UR" + UserData.Instance.playerID, true);
                TrackingData tData = TrackingData.Instance;
                tData.setSt1("NewLookUR");
                tData.setName("NewRummyStart");
                TrackingUtility.getInstance().trackAction(tData);
            }
            if (!LocalStorageUtility.getBooleanValue("DIRECT_URLOBBY"))
            {
                TrackingData tData = TrackingData.Instance;
                tData.setSt1("NewLookUR");
                tData.setName("ShownUpgradedLobby");
                TrackingUtility.getInstance().trackAction(tData);
                LocalStorageUtility.storeLocally("DIRECT_URLOBBY", true);
            }
        }

        if (chgLobbyMessage != null && chgLobbyMessage.gid == GameConstants.UR_GAME_ID && chgLobbyMessage.newDevice==true)
        {
            LocalStorageUtility.storeLocally("WELCOME_NEW_UR" + UserData.Instance.playerID, true);
        }
        
    }
    /// <summary>
    /// Acts only for two specific application identifiers, and only when both a UR lobby-change
    /// message and an upgrade message are stored. An upgrade notice that is already active is left
    /// as it is instead of loading a second one. The profile upgrade call at the end runs on every
    /// call, whatever the identifier.
    /// </summary>
    public void checkForURtoUCNuj()
    {
        Debug.Log("Dev1->> 6291513");
        if (Application.identifier.Equals("com.evsanor.ultimaterummy.playstore") || Application.identifier.Equals("com.evsanor.ultimaterummy.ios"))
        {
            CommonMessage.ChangeLobbyMessage chgLobbyMessage = GameData.Instance.getSocketMessage<CommonMessage.ChangeLobbyMessage>();
            RummyMessage.URUpgradeNUJ urMessage = GameData.Instance.getSocketMessage<RummyMessage.URUpgradeNUJ>();
            if (chgLobbyMessage != null && chgLobbyMessage.gid == GameConstants.UR_GAME_ID && urMessage != null)
            {
                if (URtoUCNuj == null || !URtoUCNuj.gameObject.activeSelf)
                {
                    URtoUCNuj = PrefabInstantiator.Instance.getLoadedPrefab<URtoUCNuj>(PopupLayer.Instance.layer3);
                    URtoUCNuj.showAll();
                    URtoUCNuj.transform.SetAsFirstSibling();
                }
            }
        }
        LobbyPlayerProfile.Instance.URtoUCupgrade();
           
        }
    public override void onBackKeyPressed()
    {
        //ignore the Android back button while the WelcomeNewUR pop up is showing
        if (WelcomeNewUR != null && WelcomeNewUR.gameObject.activeSelf)
        {
            return;
        }
        base.onBackKeyPressed();
    }

    #endregion
    /// <summary>
    /// If the deals rummy list was open when the player left, it is requested again so
    /// onTournamentResponse can reopen it. A CurrentTableInfo message must already be stored, since
    /// its receiverID is read without a null check.
    /// </summary>
    void checkTournamentSelectionPopup()
	{
		if(RummyGameData.Instance.isTrnPopupOpened)
		{
			CommonMessage.CurrentTableInfo currentTableInfo = GameData.Instance.getSocketMessage<CommonMessage.CurrentTableInfo>();
			RummyMessage.TournamentRequest dealsRummyRequest = new RummyMessage.TournamentRequest
			{
				receiverID = currentTableInfo.receiverID,
				playerID = UserData.Instance.playerID,
				gameId = 2,
				dealsRummy = true,
				knockOut = false
			};
			MessageHandler.Instance.sendMessage(dealsRummyRequest);

		}
	}

	/// <summary>
	/// Moves a pending tournament player list into GameData, where showTournamentResultPopup reads
	/// it. Any exception while showing is swallowed, and the pending list is cleared either way, so
	/// a given list is shown at most once.
	/// </summary>
	void checkTournamentRankPopup()
	{
		if(RummyGameData.Instance.setTrnPlayerList != null)
		{
			try{
				RummyMessage.TrnPlayerList trnList = RummyGameData.Instance.setTrnPlayerList;
				GameData.Instance.setSocketMessage(trnList);
				showTournamentResultPopup();
			}
			catch(Exception)
			{
				
			}
			RummyGameData.Instance.setTrnPlayerList = null;
		}
	}

	/// <summary>
	/// Shows nothing unless deals rummy is the current mode. Only entries whose trnPlayer matches
	/// the local player ID produce a popup, and the stored player list is removed at the end so the
	/// result can't appear twice.
	/// </summary>
	public void showTournamentResultPopup()
	{
		if(RummyGameData.Instance.isDealsRummy() == false)
		{
			return;
		}
		RummyMessage.TrnPlayerList trnPlayerList = GameData.Instance.getSocketMessage<RummyMessage.TrnPlayerList>();
		Debug.Log("******************************************************* trnPlayerList = "+(trnPlayerList != null ? trnPlayerList.toJSON() : "null") + " ********************************************************");
		if(trnPlayerList != null)
		{
			int loopCount = trnPlayerList.playerList.Count;
			for(int i=0;i < loopCount ; i++)
			{
				RummyMessage.TrnPlayerDet playerData = trnPlayerList.playerList[i];
				// For this player's winning entry, the result popup is shown and the loop ends.
				// For this player's losing entry, a lost popup is shown.
				if(playerData.status ==1 && playerData.trnPlayer == UserData.Instance.playerID)
				{
					DealsRummyTournamentResultPopup dealsTrnPopup= PrefabInstantiator.Instance.getLoadedPrefab<DealsRummyTournamentResultPopup>(PopupLayer.Instance.layer1);
					// The result popup also gets the tournament type and false, and the flag set
					// below records that it is open.
					dealsTrnPopup.setData(playerData,trnPlayerList.tournamentType,false);
					dealsTrnPopup.showPopup(10f);
					RummyGameData.Instance.isDRResultPopupOpened = true;
					break;
				}
				else if(playerData.status !=1 && playerData.trnPlayer == UserData.Instance.playerID)
				{
					DealsRummyTournamentLostPopup dealsTrnLostPopup= PrefabInstantiator.Instance.getLoadedPrefab<DealsRummyTournamentLostPopup>(PopupLayer.Instance.layer1);
					dealsTrnLostPopup.setData(playerData.rank);
					dealsTrnLostPopup.showPopup(10f);
				}
			}
			GameData.Instance.removeSocketMessage<RummyMessage.TrnPlayerList>();
		}
		GameData.Instance.removeSocketMessage<RummyMessage.TrnPlayerList>();
	}

	/// <summary>
	/// Runs only in deals rummy after an exit from a game, and clears isExitFromGame at once, so
	/// one exit triggers this at most once. When isShow is true and help was opened from the
	/// tournament table, the tournament list is requested again; both help and returning flags are
	/// then cleared.
	/// </summary>
	public void showTournamentsTable(bool isShow)
	{
		
		Debug.Log("showTournamentTable - " + isShow + " " + RummyGameData.Instance.isDealsRummy() + " " + RummyGameData.Instance.isHelpOpenedFromTournament + " RummyGameData.Instance.isExitFromGame - " + RummyGameData.Instance.isExitFromGame);
		if(RummyGameData.Instance.isDealsRummy() == false || RummyGameData.Instance.isExitFromGame == false)
		{
			return;
		}
		
        RummyGameData.Instance.isExitFromGame = false;

        if (isShow)
        {
            if (RummyGameData.Instance.isHelpOpenedFromTournament)
            {
                CommonMessage.CurrentTableInfo currentTableInfo = GameData.Instance.getSocketMessage<CommonMessage.CurrentTableInfo>();
                RummyMessage.TournamentRequest dealsRummyRequest = new RummyMessage.TournamentRequest
                {
                    receiverID = currentTableInfo.receiverID,
                    playerID = UserData.Instance.playerID,
                    gameId = 2,
                    dealsRummy = true,
                    knockOut = false
                };
                MessageHandler.Instance.sendMessage(dealsRummyRequest);
            }
            RummyGameData.Instance.isHelpOpenedFromTournament = false;
            RummyGameData.Instance.isReturningFromGame = false;
        }
	}

     /// <summary>
     /// With a positive expiry the stored deal JSON is parsed, the widget is created on demand and
     /// given the data, and its button is scheduled for removal when the deal expires.
     /// </summary>
     public override void showContextualDealWindow(bool isHide = false)
    {
        ParentController.showLog("*************************************************************** showContextualDealWindow ***********************************************");
        if (getContextualDealExpiryTime() > 0)
        {
            ParentController.showLog("*************************************************************** showContextualDealWindow 1 ***********************************************");
            CommonMessage.DealContextConfig dealContextConfig = MessageHandler.getMessage<CommonMessage.DealContextConfig>(LocalStorageUtility.getStringValue("contextDealData"));
            if (dealContextConfig != null)
            {
                if(contextualDealScript == null)
                {
                    ParentController.showLog("*************************************************************** showContextualDealWindow 2***********************************************");
                    initContextualDeal();
                }
                contextualDealScript.isHidePopup = isHide;
                contextualDealScript.setData(dealContextConfig);
                // Invoke calls by method name after the given number of seconds, so
                // removeContextualDealButton must exist on this component and the expiry value is
                // read as seconds.
                Invoke("removeContextualDealButton", getContextualDealExpiryTime());
            }
        }
        else
        {
            /* In case context expried along with box sell respond */
            checkContextualDealList();
        }
    }

    /// <summary>
    /// Creates the deal widget under layer1 and its popup on the popup layer, then links each to
    /// the other so either can reach its partner.
    /// </summary>
    public override void initContextualDeal()
    {
        contextualDealScript = PrefabInstantiator.Instance.getLoadedPrefab<ContextualDealScript>(layer1.transform, true);
        RummyLobbyContextualDealPopup popup = PrefabInstantiator.Instance.getLoadedPrefab<RummyLobbyContextualDealPopup>(PopupLayer.Instance.layer3);
        contextualDealScript.popup = popup;
        popup.contextualDealScript = contextualDealScript;
    }

    /// <summary>
    /// Computes how many seconds the previously stored deal still has: its expiry in milliseconds
    /// divided by 1000, minus the seconds since it was received. Example: dealExpiryTime 3,600,000
    /// gives 3600 s; received at 1000 and now at 2800 leaves 3600 - 1800 = 1800 s, so the new deal
    /// is not applied and isContextualDealHandled is false. With no stored deal, or 0 or fewer
    /// seconds left, the new deal replaces it and is shown.
    /// </summary>
    public override void handleContextualdeal(CommonMessage.DealContextConfig dealContextConfig)
    {
        string dealDetails = LocalStorageUtility.getStringValue("contextDealData");
        long remainingTime = 0;
        if(dealDetails != null && dealDetails != string.Empty)
        {
            try
            {
                long dealRecievedTime = LocalStorageUtility.getIntValue("contextDealDataReceivedTime");
                DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                // Current Unix time in whole seconds, the same unit as the stored receive time.
                int timeInSeconds = (int)(DateTime.UtcNow - epochStart).TotalSeconds;

                CommonMessage.DealContextConfig prevDealContextConfig = MessageHandler.getMessage<CommonMessage.DealContextConfig>(dealDetails);
                // While an old deal is still running, its product ID is the one left in storage;
                // the replace branch below overwrites it.
                LocalStorageUtility.storeLocally("contextDealProductId", prevDealContextConfig.prodId);

                remainingTime = (prevDealContextConfig.dealExpiryTime / 1000) - (timeInSeconds - dealRecievedTime);
            }
            catch (IOException ex)
            {
                showLog(ex.StackTrace);
            }
        }

        if (remainingTime <= 0)
        {
            // The new product ID is stored before storeDealValues and the show call.
            LocalStorageUtility.storeLocally("contextDealProductId", dealContextConfig.prodId);
            if (contextualDealScript == null)
            {
                initContextualDeal();
            }
            storeDealValues(dealContextConfig);
            showContextualDealWindow(false);
            isContextualDealHandled = true;
        }
        else
        {
            isContextualDealHandled = false;
        }
    }

	/// <summary>
	/// numberOfPlayers gets the server default only when no value is stored, so a saved choice
	/// survives; the objective tooltip flags are reset on every AB features message. The boot
	/// request is sent before base handling.
	/// </summary>
	public override void onABFeatures (CommonMessage.ABFeatures abFeatures)
	{
        if(!LocalStorageUtility.hasEntry("numberOfPlayers"))
        {
            LocalStorageUtility.storeLocally("numberOfPlayers", abFeatures.defaultOption);
        }
        LocalStorageUtility.storeLocally("Rummy_Objective_shown", false);
        LocalStorageUtility.storeLocally("Rummy_Objective_ToolTip1_Shown", false);
        LocalStorageUtility.storeLocally("Rummy_Objective_ToolTip2_Shown", false);
        LocalStorageUtility.storeLocally("Rummy_Objective_ToolTip3_Shown", false);
        if (!requestedNLBootResponse)
		{
			sendNLBootForMultipleStakes();
		}
		base.onABFeatures(abFeatures);

	}

	/// <summary>
	/// Either this or onABFeatures may send the boot request, whichever runs first once ABFeatures
	/// with nlVariableBoot is stored; the flag is set only when the request is sent, so an earlier
	/// call without ABFeatures does not block a later one.
	/// </summary>
	protected override void sendTemplateRequest ()
	{
		base.sendTemplateRequest ();
		if(!requestedNLBootResponse)
		{
			sendNLBootForMultipleStakes();
		}
	}	

	/// <summary>
	/// Needs stored ABFeatures with nlVariableBoot; sends a non-bet-rummy, non-reconnect boot
	/// request.
	/// </summary>
	private void sendNLBootForMultipleStakes()
	{
		CommonMessage.ABFeatures abFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures> ();
        if(abFeatures != null && abFeatures.nlVariableBoot)
		{
			requestedNLBootResponse =  true;//this is for multiple stake 
			sendNLBootRequest(false,false);
		}
	}

	public override void handleAccDetResponce (CommonMessage.AccountDetailResponse acr)
	{
		
		base.handleAccDetResponce (acr);
		// DateTime.Now.Ticks/10000 is the current time in milliseconds (one tick is 100 ns).
		// timeduration becomes an absolute end time, and the next line passes it back as time
		// left. Example: duration 60000 at time T stores T+60000 and passes about 60000.
		acr.timeduration = acr.timeduration+DateTime.Now.Ticks/10000;
		lobbyBonusScript.setBonusTime (acr.timeduration-DateTime.Now.Ticks/10000);

        // The bonus window is added after the timer is set.
        this.addBonusWindow();
    }

    /// <summary>
    /// Builds one button per lobby item ID, in list order. IDs without a matching case, and items
    /// whose feature is off in ABFeatures, are skipped. Nothing changes when no LobbyItemList is
    /// stored.
    /// </summary>
    protected override void addPlayNowButtons()
	{
		ParentController.showLog ("addPlayNowButtons");
		CommonMessage.LobbyItemList lli = GameData.Instance.getSocketMessage<CommonMessage.LobbyItemList> ();
		if(lli!=null){
			ParentController.showLog ("lobbyItemResponse is not null ");
			List<int>  llist = lli.itemId;
			
			List<PlayButtonData> list = new List<PlayButtonData> ();
            CommonMessage.MegaBonusDetails mbDetails = GameData.Instance.getSocketMessage <CommonMessage.MegaBonusDetails>();
			for(int i=0;i<llist.Count;i++){
				
				PlayButtonData pd = new PlayButtonData();
				bool doSet = true;
                pd.showMegaBonusTag = false;
                // The mega bonus tag needs mega bonus enabled, a matching lobby ID and the UR game
                // ID.
                if(mbDetails != null && GameData.Instance.isMegaBonusEnabled && mbDetails.lobbyId == llist[i] && mbDetails.gid == GameConstants.UR_GAME_ID)//mega-bonus only for rummy
                {
                    pd.showMegaBonusTag = true;
                }
                // The int ID is cast to the enum; values not named in a case fall to default and
                // are skipped.
                switch((RummyGameData.RummyLobbyItemList)llist[i])
				{
				case RummyGameData.RummyLobbyItemList.LOW_STAKES_TABLE:
					pd.buttonName = "Rummy:PLAY NOW";
                    // The play-now stakes come from the stored boot response, which can still hold
                    // bet-rummy templates until removeBRTemplatesFromNLTemplates strips them.
                    CommonMessage.NLBootResponse response=GameData.Instance.getSocketMessage<CommonMessage.NLBootResponse>();
                    if (response != null) {
                        List<CommonMessage.TemplateDetailResponse> resp = response.getAllTemplate;
                        pd.playStakes = resp;
                    }
					break;

				case RummyGameData.RummyLobbyItemList.TUTORIAL:
					pd.buttonName = "Rummy:HOW TO PLAY";
					break;

				case RummyGameData.RummyLobbyItemList.EXTREME_STAKES_TABLE:
					CommonMessage.ABFeatures abFeatureExtreme=GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
					if(abFeatureExtreme!=null && abFeatureExtreme.isExtreamStake)
					{
						pd.buttonName = "BET RUMMY";
						pd.showRaiseArrow = true;
					}
					else
					{
						doSet = false;
					}
					break;

				case RummyGameData.RummyLobbyItemList.DEALS_RUMMY:
					CommonMessage.ABFeatures abFeatures=GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
					if(abFeatures!=null && abFeatures.dealsRummyEnable)
					{
						pd.buttonName = "DEALS RUMMY";
						pd.showRaiseArrow = false;
					}
					else
					{
						doSet = false;
					}
					break;
				default:
					doSet=false;
					break;
				}
				if(doSet){
					list.Add (pd);
				}
			}
			playNowButtons.setButtons (list);
		}
		
	}

    /// <summary>
    /// Dispatches on the button names set in addPlayNowButtons and onNLBootResponse, so the strings
    /// must match exactly; any other name does nothing.
    /// </summary>
    public override void playNowButtonClicked(string btnName)
    {
        ParentController.showLog("ButtonClicked - " + btnName);
        CommonMessage.ABFeatures abFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
        switch (btnName)
        {
            case "Rummy:PLAY NOW":
                // With merged stakes the play-now button opens the high-stakes table type.
                if(abFeatures != null && abFeatures.nlVariableBoot && abFeatures.isMergeStake)
                {
                    RummyGameUtils.Instance.gotoGameTable(RummyGameData.RummyGameTableType.HIGH_STAKES_TABLE);
                }
                else
                {
                    RummyGameUtils.Instance.gotoGameTable(RummyGameData.RummyGameTableType.LOW_STAKES_TABLE);
                }
                break;
            case "HIGH STAKES":
                RummyGameUtils.Instance.gotoGameTable(RummyGameData.RummyGameTableType.HIGH_STAKES_TABLE);
                break;
            // The stored launch count only decides between first showing the info popup and going
            // straight on, and it is tracked as Show or Hide. Example: extreamStakePopup 3 with
            // count 2 gives Show and the popup; count 3 gives Hide. Nothing after the tracking
            // setup runs when ABFeatures is missing.
            case "BET RUMMY":
                LocalStorageUtility.storeLocally("HsHudNujShown", false);
                LocalStorageUtility.storeLocally("HsNextNujShown", false);

                int extremeStakesLaunchCount = LocalStorageUtility.getIntValue("extremeStakesLaunchCount");
                TrackingData tData1 = TrackingData.Instance;
                tData1.setSt1("BetRummy");
                tData1.setSt2("Click");
                tData1.setValue(extremeStakesLaunchCount + "");
                tData1.setName("StartBetRummy");

                if (abFeatures != null)
                {
                    if(extremeStakesLaunchCount < abFeatures.extreamStakePopup)
                    {
                        tData1.setSt3("Show");
                    }
                    else
                    {
                        tData1.setSt3("Hide");
                    }
                    TrackingUtility.getInstance().trackAction(tData1);
                    if (extremeStakesLaunchCount < abFeatures.extreamStakePopup)
                    {
                        BetsRummyInfoScript popup = PrefabInstantiator.Instance.getLoadedPrefab<BetsRummyInfoScript>(PopupLayer.Instance.layer1);
                        popup.showPopup();
                        popup.setCallback(() =>
                        {
                            bool isBrbootSelector = abFeatures.isBRBootSelector;
                            if (isBrbootSelector)
                            {
                                // With the boot selector on, bet-rummy templates are requested,
                                // and the reply continues in handleNLBootRes and onNLBootResponse.
                                sendNLBootRequest(true,false);
                                // The busy cursor is enabled only on this path through the info
                                // popup.
                                PopupLayer.Instance.enableBusyCursor = true;

                            }
                            else
                            {
                                RummyGameUtils.Instance.gotoGameTable(RummyGameData.RummyGameTableType.EXTREME_STAKES_TABLE);
                            }
                        });
                    }
                    else
                    {
                        bool isBrbootSelector = abFeatures.isBRBootSelector;
                        if (isBrbootSelector)
                        {
                            sendNLBootRequest(true,false);
                        }
                        else
                        {
                            RummyGameUtils.Instance.gotoGameTable(RummyGameData.RummyGameTableType.EXTREME_STAKES_TABLE);
                        }
                    }
                }
                break;
            case "Rummy:HOW TO PLAY":
                showHelpPopup();
                break;
            case "DEALS RUMMY":
				// The tournament list reply arrives in onTournamentResponse, which opens the deals
				// rummy popup.
				PopupLayer.Instance.enableBusyCursor = true;
				CommonMessage.TournamentRequest dealsRummyRequest = new CommonMessage.TournamentRequest();
				dealsRummyRequest.gameId = 2;
				dealsRummyRequest.dealsRummy = true;
				dealsRummyRequest.knockOut = false;
				MessageHandler.Instance.sendMessage(dealsRummyRequest);
				break;
        }
    }
    private void showMultipleHSPopup() {
        
    }

    /// <summary>
    /// gameId 2 is the same game ID the tournament requests in this class use; the reply is handled
    /// by handleNLBootRes.
    /// </summary>
    protected void sendNLBootRequest(bool isBetsRummy,bool recon)
    {
        ParentController.showLog("Nsks sendNLBootRequest: recon " + recon); 
        CommonMessage.NLBootRequest req = new CommonMessage.NLBootRequest ();
        req.gameId = 2;
        req.IsBetRummy = isBetsRummy;
        req.variation = false;
        req.isMultipleTable = false;
		req.recon = recon;
        MessageHandler.Instance.sendMessage (req);
    }

	/// <summary>
	/// If the boot response arrived before the templates, it is applied here, once.
	/// </summary>
	public override void onGetAllTemplateResponse(CommonMessage.GetAllTemplateResponse response)
	{
		onTemplateDetailResponse(response);
		CommonMessage.NLBootResponse resp=GameData.Instance.getSocketMessage<CommonMessage.NLBootResponse>();
		if(usedNLBootResponse == false && resp != null)
		{
			usedNLBootResponse = true;
			onNLBootResponse(resp);
		}
	}

    /// <summary>
    /// Reads ABFeatures without a null check, so it must already be stored; with merged no-limit
    /// stakes it returns before reading the low-stakes template.
    /// </summary>
    private void onTemplateDetailResponse(CommonMessage.GetAllTemplateResponse response)
	{
		CommonMessage.ABFeatures abFeatures=GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
		if(abFeatures.nlVariableBoot && abFeatures.isMergeStake)
		{
			return;
		}
		CommonMessage.TemplateDetailResponse ntd = RummyGameUtils.Instance.getTemplate(RummyGameData.RummyGameTableType.LOW_STAKES_TABLE);
	}


	public override void handleNLBootRes(CommonMessage.NLBootResponse nlBootResponse){
        // Boot responses for any other game ID are ignored entirely.
        if(nlBootResponse.gameId != GameConstants.UR_GAME_ID)
        {
            return;
        }

        if(nlBootResponse.getAllTemplate != null)
        {
            // The reply is merged into the stored response first. It is applied now only if
            // templates are already stored; otherwise onGetAllTemplateResponse applies it when
            // they arrive.
            GameData.Instance.setSocketMessage(resetNlBootResponse(nlBootResponse));
            if(GameData.Instance.getSocketMessage<CommonMessage.GetAllTemplateResponse>() != null)
            {
                usedNLBootResponse = true;
                onNLBootResponse(nlBootResponse);
            }
            else
            {
                usedNLBootResponse = false;
            }
        }

        // The table switch runs whether or not the reply carried templates.
        if (GameData.Instance.isSwitchGame || GameData.Instance.isMegaBonus)
            switchGameTable(7);
	}

    /// <summary>
    /// The first reply is stored as it is. For later replies the stored object is changed in place:
    /// its bet-rummy templates (fixedLimit 8) are removed, then the new reply's templates are
    /// appended only if it is bet rummy. Example: stored [A(4), B(8)] and a bet-rummy reply [C, D]
    /// give [A, C, D]; a non-bet-rummy reply leaves [A].
    /// </summary>
    private CommonMessage.NLBootResponse resetNlBootResponse(CommonMessage.NLBootResponse nlBootResponse)
    {

        CommonMessage.NLBootResponse resp = GameData.Instance.getSocketMessage<CommonMessage.NLBootResponse>();
        if (resp == null)
        {
            resp = nlBootResponse;
        }
        else
        {
            int count = resp.getAllTemplate.Count;
            int nlCount = nlBootResponse.getAllTemplate.Count;
            List<CommonMessage.TemplateDetailResponse> allTemplates = resp.getAllTemplate;
            for(int i=0; i < allTemplates.Count; i++)
            {
                if(allTemplates[i].fixedLimit == 8)
                {
                    allTemplates.RemoveAt(i);
                    // Stepping back after RemoveAt keeps the element that moved into this slot
                    // from being skipped.
                    i--;
                }
            }
            if (nlBootResponse.IsBetRummy)
            {
                for(int j=0; j< nlCount; j++)
                {
                    CommonMessage.TemplateDetailResponse template = nlBootResponse.getAllTemplate[j];
                    resp.getAllTemplate.Add(template);
                }
            }
        }

        return resp;
    }

    /// <summary>
    /// Bet-rummy replies lead to a table or a stake choice: more than one template opens the
    /// selector, exactly one is checked against the chip stack, and none goes straight to the
    /// extreme table. Other replies add stake choices to the PLAY NOW button when stakes are
    /// merged, or to HIGH STAKES otherwise.
    /// </summary>
    private void onNLBootResponse(CommonMessage.NLBootResponse nlBootResponse){
        showLog("Nsks onNLBootResponse");

        CommonMessage.ABFeatures abFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
        if (nlBootResponse != null && nlBootResponse.IsBetRummy)
        {
            if (nlBootResponse.getAllTemplate != null && nlBootResponse.getAllTemplate.Count > 0) 
            {
                if(nlBootResponse.getAllTemplate.Count > 1)
                {
                    showBRBetSelectorPopup(nlBootResponse);
                    removeBRTemplatesFromNLTemplates();
                }
                else
                {
                    int minimunBrBuyIn = nlBootResponse.getAllTemplate[0].minBuyin;

                    CommonMessage.AccountDetailResponse accDetailResp = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
                    RummyGameData.Instance.rummyMinBuyIn = minimunBrBuyIn;
                    // Example: minBuyin 8000 with 5000 chips opens the store and deal window and
                    // strips bet-rummy templates; with exactly 8000 chips the check fails and the
                    // table opens.
                    if (accDetailResp != null && accDetailResp.chipsStck < minimunBrBuyIn) {
                        ParentController.Instance.showStorePopup();
                        showContextualDealWindow(false);
                        removeBRTemplatesFromNLTemplates();
                    }
                    else
                    {
                        RummyGameData.Instance.brSelectedTemplateID = nlBootResponse.getAllTemplate[0].templateID;
                        RummyGameUtils.Instance.gotoGameTable(RummyGameData.RummyGameTableType.EXTREME_STAKES_TABLE);
                    }
                }
            }
            else
            {
                RummyGameUtils.Instance.gotoGameTable(RummyGameData.RummyGameTableType.EXTREME_STAKES_TABLE);
            }
        }
        else
        {
			if (abFeatures.isMergeStake)
			{  
				List<CommonMessage.TemplateDetailResponse> listTemplates = nlBootResponse.getAllTemplate;
				int defaultIndex = RummyGameUtils.Instance.getStakesList("Rummy:PLAY NOW", nlBootResponse);
				playNowButtons.addMultipleStakes("Rummy:PLAY NOW", listTemplates, defaultIndex);
			}
			else
			{
				List<CommonMessage.TemplateDetailResponse> listTemplates = nlBootResponse.getAllTemplate;
				int defaultIndex = RummyGameUtils.Instance.getStakesList("Rummy:PLAY NOW", nlBootResponse);
				playNowButtons.addMultipleStakes("HIGH STAKES", listTemplates, defaultIndex);
			}

            IsNlBootResponseConsumed = true;
        }
    }

    private void showBRBetSelectorPopup(CommonMessage.NLBootResponse nlBootResponse)
    {
        List<CommonMessage.TemplateDetailResponse> templates = nlBootResponse.getAllTemplate;
        for(int i=0; i<templates.Count;i++)
        {
            CommonMessage.TemplateDetailResponse template = templates[i];
            // The ante is minBuyin / 80 in integer division, so 8000 and 8050 both give 100; the
            // templates are changed in place.
            template.ante = template.minBuyin / 80;
        }
		noLimiBootSel.setNoLimitContent(nlBootResponse.getAllTemplate, nlBootResponse.eligibleTemplateId, "Choose Minimum Stake",nlBootResponse.megaBonusTemplate);
	}

    /// <summary>
    /// Eligible picks record the template and open the extreme table; other picks open the store,
    /// strip bet-rummy templates and show a still-running deal. In both cases the minimum buy-in is
    /// recorded and the choice is tracked.
    /// </summary>
    override public void selectedNoLimitTemplate(CommonMessage.TemplateDetailResponse template, bool isEligible)
    {
        if (isEligible)
        {
            RummyGameData.Instance.brSelectedTemplateID = template.templateID;
            RummyGameUtils.Instance.gotoGameTable(RummyGameData.RummyGameTableType.EXTREME_STAKES_TABLE);
        }
        else
        {
            showStorePopup();
            removeBRTemplatesFromNLTemplates();

            /* In case context expried along with box sell respond */
            if (ParentController.Instance.getContextualDealExpiryTime() > 0)
            {
                showContextualDealWindow(false);
            }
        }
        RummyGameData.Instance.rummyMinBuyIn = template.minBuyin;

        CommonMessage.NLBootResponse nlBootResponse = GameData.Instance.getSocketMessage<CommonMessage.NLBootResponse>();
        if (nlBootResponse != null && nlBootResponse.getAllTemplate != null)
        {
            string stakes = string.Empty;
            for (int i = 0; i < nlBootResponse.getAllTemplate.Count; i++)
            {
                // Builds a colon-prefixed list of antes; stored buy-ins 8000 and 16000 give
                // ":100:200".
                stakes = stakes + ":" + nlBootResponse.getAllTemplate[i].minBuyin/80;
            }
            CommonMessage.AccountDetailResponse acc = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();

            TrackingData tData = TrackingData.Instance;
            tData.setSt1("BRSelect");
            tData.setSt2(stakes);
            tData.setSt3(template.minBuyin / 80 + "");
            tData.setName("BRSelectEnter");
            // Reads the stored account details without a null check.
            tData.setValue(acc.chipsStck + "");
            TrackingUtility.getInstance().trackAction(tData);
        }
    }

    /// <summary>
    /// Removes bet-rummy templates from the stored boot response; when none remain the whole
    /// message is removed, so later lookups return null and addPlayNowButtons attaches no stakes.
    /// </summary>
    private void removeBRTemplatesFromNLTemplates()
    {
        CommonMessage.NLBootResponse resp = GameData.Instance.getSocketMessage<CommonMessage.NLBootResponse>();
        if (resp == null)
        {
            return;
        }
        List<CommonMessage.TemplateDetailResponse> allTemplates = resp.getAllTemplate;
        for (int i = 0; i < allTemplates.Count; i++)
        {
            if (allTemplates[i].fixedLimit == 8)
            {
                allTemplates.RemoveAt(i);
                i--;
            }
        }

        if (allTemplates.Count == 0)
        {
            GameData.Instance.removeSocketMessage<CommonMessage.NLBootResponse>();
        }
    } 

    public void showHelpPopup(float autoCloseTimeInSeconds = 0)
    {
        // The popup is built only in the callback, after the help assets report loaded; any other
        // status shows nothing.
        GameLoader.Instance.loadAssetsAsync(GameLoaderConstants.GameAssetCategory.k_eRummyHelpAssets, null, (x, y)=>{
            if (y == GameLoaderConstants.LoadStatus.k_eLoaded)
            {
                RummyHelpScript helpPopup = PrefabInstantiator.Instance.getLoadedPrefab<RummyHelpScript>(PopupLayer.Instance.layer1);
                helpPopup.openClosePoint = LobbyHeader.Instance.InfoButton;
                helpPopup.showPopup(autoCloseTimeInSeconds);


                // Moving it to the last sibling draws the help popup above everything else on
                // layer1.
                helpPopup.gameObject.transform.SetAsLastSibling();
                if (RummyGameData.Instance.isHelpOpenedFromTournament)
                {
                    helpPopup.SmoothTransition(7);
                }

                CommonMessage.AccountDetailResponse acc = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
                TrackingData tData = TrackingData.Instance;
                tData.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
                tData.setName("RummyInfoTap");
                tData.setValue(acc.chipsStck + "");
                TrackingUtility.getInstance().trackAction(tData);
            }
        });
        
        
    }
    
    /// <summary>
    /// Uses the minimum buy-in last recorded by the bet-rummy or deals rummy paths, so it reflects
    /// the most recent stake the player tried.
    /// </summary>
    public override void showNotEnoughChipsPopup(){
		int minBuyIn = RummyGameData.Instance.rummyMinBuyIn;
		runningOutOfChipsPopup = PrefabInstantiator.Instance.getLoadedPrefab<NotEnoughChipsPopup>(PopupLayer.Instance.layer2);
		runningOutOfChipsPopup.setData(minBuyIn);
		runningOutOfChipsPopup.showPopup();
        trackNotEnoungChips(minBuyIn);
	}

	public override void onTournamentResponse(CommonMessage.TournamentResponse tournamentResponse)
	{
		showDealsRummyPopup(tournamentResponse);
	}


	/// <summary>
	/// An empty list shows nothing. Otherwise isTrnPopupOpened is set so
	/// checkTournamentSelectionPopup requests the list again on the next lobby load.
	/// </summary>
	public void showDealsRummyPopup(CommonMessage.TournamentResponse response)
	{
		if(response.dealsRummyDetList.Count <= 0)
		{
			return;
		}
		RummyGameData.Instance.isTrnPopupOpened = true;
		ParentController.showLog("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx response - "+response.toJSON());
		dealsRummyPopup = PrefabInstantiator.Instance.getLoadedPrefab<DealsRummyPopup>(PopupLayer.Instance.layer1);
		dealsRummyPopup.setData(response);
		dealsRummyPopup.showPopup();
		if(response.dealsRummyDetList.Count <= 0)
		{
			return;
		}
		// itemToShow is used only when it is below the row count. Example: with 3 rows, itemToShow
		// 2 gives index 2 and itemToShow 5 gives 0; the tracked stakes string joins buy-in,
		// players and deals, like "1000_2_3".
		int index = response.dealsRummyDetList.Count > response.itemToShow ? response.itemToShow : 0;
		string stakes = response.dealsRummyDetList[index].minBuyIn +"_"+response.dealsRummyDetList[index].noOfPlayers +"_" + response.dealsRummyDetList[index].noOfDeals;
		CommonMessage.AccountDetailResponse acc = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
		
		TrackingData tData = TrackingData.Instance;
		tData.setSt1("");
		tData.setSt2(stakes);
		tData.setSt3(response.itemToShow+"");
		tData.setName("DRClick");
		tData.setValue(acc.chipsStck + "");
		TrackingUtility.getInstance().trackAction(tData);
	}

	/// <summary>
	/// Opens the store when the row's buy-in is greater than the chip stack; an equal amount is
	/// enough. Otherwise the find-game request is sent before the scene switch, and the table type
	/// is passed in the scene data and stored locally as its int value.
	/// </summary>
	public void onTournamentJoinClick(CommonMessage.RummyTournamentDet rowData)
	{
		if(dealsRummyPopup != null)
		{
			dealsRummyPopup.hidePopup();
		}
		CommonMessage.AccountDetailResponse acc = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
		RummyGameData.Instance.rummyMinBuyIn = rowData.minBuyIn;
		if(rowData.minBuyIn > acc.chipsStck)
		{
			ParentController.Instance.showStorePopup();
		}
		else
		{
			RummyGameData.Instance.DealsRummyTemplateId = rowData.templateId;
			RummyGameUtils.Instance.sendFindMeAGameReq(RummyGameData.RummyGameTableType.DEALS_RUMMY,rowData.templateId);
			Dictionary<string,object> gotoGameData = new Dictionary<string, object> ();
			gotoGameData["tableType"] = RummyGameData.RummyGameTableType.DEALS_RUMMY;
			BaseController.SwitchScene (GameConstants.UR_GAME_SCENE, gotoGameData);
            LocalStorageUtility.storeLocally("tableType", (int)RummyGameData.RummyGameTableType.DEALS_RUMMY);
			
		}
	}

}
