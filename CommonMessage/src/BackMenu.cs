/*
 * Runs the in-game back menu popup. When it opens, it reads the ABFeatures socket message and lays
 * itself out in one of two ways: a switch-game menu, where two buttons jump to the other two
 * games, or a plain menu, where the same buttons open Store and Settings. The click handlers read
 * the same flag again to pick their action, and rely on startPopupOpen having set gameIcon1 and
 * gameIcon2. Each action closes the menu, may set isSceneChanging, and sends an event through the
 * shared TrackingData instance.
 */
using UnityEngine;
using CommonLibrary;
using UnityEngine.UI;
public class BackMenu : BasePopup {
	public Text txtSwitchTable;
	public Button[] backMenuBtn;
	/// <summary>
	/// Index into gameName and gameIconSprite for the first switch button; set only in the
	/// switch-game branch of startPopupOpen.
	/// </summary>
	int gameIcon1;
	int gameIcon2;
	public Sprite[] gameIconSprite;
    public Image[] playTextImg;
    public Sprite[] playTexts;
    public Text btnName1, btnName2;

    public Text ExitToLobby_Labl, SwitchTable_Labl;

    public RectTransform[] AllBackMenuButs;

    public RectTransform playTextImg_0;
    public RectTransform playTextImg_1;


    /// <summary>
    /// Indexed by gameIcon1 and gameIcon2, so its order must match gameIconSprite; indices 0, 1 and
    /// 2 pair with game ids 1, 2 and 3, since the click handlers send index + 1 as the target game
    /// id.
    /// </summary>
    string[] gameName = { "TEEN PATTI", "RUMMY", "POKER" };
	private readonly string CLASSNAME = "BackMenu";

	/// <summary>
	/// Set before actions that leave the table or scene; the early tournament-alert return in
	/// switchTable leaves it unchanged.
	/// </summary>
	public bool isSceneChanging = false;
    public VerticalLayoutGroup LayoutGrp;
    public Button switchTableButton;
    protected override void startPopupOpen()
    {
        base.startPopupOpen();
		
        CommonMessage.ABFeatures abFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
       
        // A missing ABFeatures message falls through to the plain Store/Settings layout.
        if(abFeatures!=null && abFeatures.switchGameEnabled)
        {
            ExitToLobby_Labl.fontSize = 33;
            SwitchTable_Labl.fontSize = 33;

            resizePopup = new Vector2(329f,  720f);
            setPopupPlace = PopupPrefab.PopupPlace.LEFT;
            LayoutGrp.padding.top = -18;
            LayoutGrp.spacing = 17.26f;

            ExitToLobby_Labl.color = new Color(0.89f, 0.686f, 0.027f);
            playTextImg[0].gameObject.SetActive(true);
            playTextImg[1].gameObject.SetActive(true);

            btnName1.gameObject.SetActive(false);
            btnName2.gameObject.SetActive(false);

            // The two switch buttons show the games other than the current one: gameId 1 gives
            // indices 1 and 2, gameId 2 gives 0 and 2, and any other id gives 0 and 1.
            if (GameData.Instance.gameId == 1)
            {
                gameIcon1 = 1;
                gameIcon2 = 2;
                
                // Each badge uses playTexts[1] when the stored flag says that game was played and
                // playTexts[0] otherwise; its position depends only on which game the slot holds,
                // not on the flag.
                if (LocalStorageUtility.getBooleanValue("isRummyPlayed"))
                {
                    playTextImg[0].sprite = playTexts[1];
                    playTextImg_0.localPosition = new Vector2(60.4f, 10);
                }
                else
                {
                    playTextImg[0].sprite = playTexts[0];
                    playTextImg_0.localPosition = new Vector2(60.4f, 10);
                }

                if (LocalStorageUtility.getBooleanValue("isPokerPlayed"))
                {
                    playTextImg[1].sprite = playTexts[1];
                    playTextImg_1.localPosition = new Vector2(74.3f, 5f);
                }

                else
                {
                    playTextImg[1].sprite = playTexts[0];
                    playTextImg_1.localPosition = new Vector2(74.3f, 5f);
                }
            }
            else if (GameData.Instance.gameId == 2)
            {
                gameIcon1 = 0;
                gameIcon2 = 2;


                if (LocalStorageUtility.getBooleanValue("isTeenpattiPlayed"))
                {
                    playTextImg[0].sprite = playTexts[1];
                    playTextImg_0.localPosition = new Vector2(41, 10);
                }

                else
                {
                    playTextImg[0].sprite = playTexts[0];
                    playTextImg_0.localPosition = new Vector2(41, 10);
                }

                if (LocalStorageUtility.getBooleanValue("isPokerPlayed"))
                {
                    playTextImg[1].sprite = playTexts[1];
                    playTextImg_1.localPosition = new Vector2(74.3f, 5f);
                }

                else
                {
                    playTextImg[1].sprite = playTexts[0];
                    playTextImg_1.localPosition = new Vector2(74.3f, 5f);
                }
            }
            else
            {
                gameIcon1 = 0;
                gameIcon2 = 1;

                if (LocalStorageUtility.getBooleanValue("isTeenpattiPlayed"))
                {
                    playTextImg[0].sprite = playTexts[1];
                    playTextImg_0.localPosition = new Vector2(41, 10);
                }
                else
                {
                    playTextImg[0].sprite = playTexts[0];
                    playTextImg_0.localPosition = new Vector2(41, 10);
                }

                if (LocalStorageUtility.getBooleanValue("isRummyPlayed"))
                {
                    playTextImg[1].sprite = playTexts[1];
                    playTextImg_1.localPosition = new Vector2(60.4f, 10);

                }

                else
                {
                    playTextImg[1].sprite = playTexts[0];
                    playTextImg_1.localPosition = new Vector2(60.4f, 10);
                }
            }

            backMenuBtn[0].image.sprite = gameIconSprite[gameIcon1];
            backMenuBtn[1].image.sprite = gameIconSprite[gameIcon2];
            // The third button uses sprite 4 in this layout and sprite 3 in the plain one.
            backMenuBtn[2].image.sprite = gameIconSprite[4];

            // Expects at least four entries in AllBackMenuButs; the first two get 315x131 and the
            // rest 305x131.
            for (int i = 0; i < 4; i++)
            {
                if(i<2)
                    AllBackMenuButs[i].sizeDelta=new Vector2(315f, 131f);
                else
                    AllBackMenuButs[i].sizeDelta = new Vector2(305f,131f);
            }

        }
        else
        {
            // Plain layout: badges hidden, text labels shown instead, and all four buttons 204x73.
            ExitToLobby_Labl.fontSize = 25;
            SwitchTable_Labl.fontSize = 25;
            resizePopup = new Vector2(300, 650f);
            setPopupPlace = PopupPrefab.PopupPlace.LEFT;
            for (int i = 0; i < 4; i++)
            {
                AllBackMenuButs[i].sizeDelta = new Vector2(204,73f);   
            }
            ExitToLobby_Labl.color = new Color(0.384f, 0.019f, 0.007f);
            playTextImg[0].gameObject.SetActive(false);
            playTextImg[1].gameObject.SetActive(false);

            btnName1.gameObject.SetActive(true);
            btnName2.gameObject.SetActive(true);
            btnName1.text = "Store";
            btnName2.text = "Settings";
            backMenuBtn[2].image.sprite = gameIconSprite[3];
        }

    }

    /// <summary>
    /// Stops sound channel 0 and closes the menu before asking the controller to exit. St1 is
    /// tracked as table id and game number joined by "_", e.g. 12_345.
    /// </summary>
    public void onExitToLobby( ){
        
        enableSwitchTableBut(true);
		isSceneChanging = true;
        AudioPlayer.instance.stopSound(0);
        closeMenu();
		GameParentController.Instance.onExitToLobbyClicked();

		TrackingData td = TrackingData.Instance;
		td.setSt1(GameData.Instance.currTableID + "_" + GameParentController.Instance.getGameNumber());
		td.setSt2("BackMenu");
        td.setName("MenuBtnLobby");
        TrackingUtility.getInstance().trackAction(td);
    }

	/// <summary>
	/// Closes the menu first, so it is hidden even when a started deals-rummy tournament shows the
	/// alert and returns without switching.
	/// </summary>
	public void switchTable(){
		closeMenu();

		if (RummyGameData.Instance.isDealsRummy() && RummyGameData.Instance.isTournamentStarted)
		{
			RummyGameController.Instance.showTournamentExitAlert(GamePlayConstants.TOURNAMENT_ALERT_JOIN_NEW_TABLE);
			return;
		}
		// Clears the tournament player list from both RummyGameData and the socket-message cache
		// before switching.
		RummyGameData.Instance.setTrnPlayerList = null;
        GameData.Instance.removeSocketMessage<RummyMessage.TrnPlayerList>();
		GameParentController.Instance.switchGameTable();
		isSceneChanging = true;
		long gameNumber = GameParentController.Instance.getGameNumber();

		TrackingData td = TrackingData.Instance;
		td.setSt1(GameData.Instance.currTableID + "_" + gameNumber);
		td.setSt2("BackMenu");
		// Game id 3 logs under its own event name and, when account details are cached, adds the
		// chip stack as the value.
		if (GameData.Instance.gameId == 3)
		{
			td.setName("Poker_MenuBtnSwitch");

			CommonMessage.AccountDetailResponse accDetailResp = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
			if (accDetailResp != null)
			{
				td.setValue("" + accDetailResp.chipsStck);
			}
		}
        else
            td.setName("MenuBtnSwitch");

        TrackingUtility.getInstance().trackAction(td);

        // After the switch, a visible SwitchPopupScript on layer1 is hidden without animation.
        SwitchPopupScript switchPopupScript = PrefabInstantiator.Instance.getLoadedPrefab<SwitchPopupScript>(PopupLayer.Instance.layer1);
        if (switchPopupScript.gameObject.activeSelf)
        {
            switchPopupScript.HidePopupWithoutAnim();
        }
    }

    /// <summary>
    /// The menu closes before the reachability check, so with no network the click only hides the
    /// menu.
    /// </summary>
    public void onStoreClick(){
        closeMenu();
        if (Application.internetReachability == NetworkReachability.NotReachable)
            return;
        
        enableSwitchTableBut(true);

        CommonMessage.ABFeatures abFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();

        // In switch-game mode this button starts the first listed other game. It sends a switch
        // request with target id gameIcon1 + 1 (index 2 becomes id 3), clears predefined chat and
        // calls play-now with the matching gameName.
        if (abFeatures != null && abFeatures.switchGameEnabled)
        {
            isSceneChanging = true;
            sendSwitchGameHandReq(0, gameIcon1 + 1, 0);
            ParentController.Instance.clearPredefinedChatData();
            ParentController.Instance.playNowButtonClicked(gameName[gameIcon1]);

            TrackSwitchGameAtBackToLobby();
        }
        else
        {
            ParentController.Instance.showStorePopup(false);

            TrackingData td = TrackingData.Instance;
            td.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
            td.setSt3("GamePlay");
            td.setName("MenuBtnStore");
            TrackingUtility.getInstance().trackAction(td);
        }
    }

    /// <summary>
    /// Sets both the Button's interactable flag and the SwitchTableText component, which must sit
    /// on the same GameObject.
    /// </summary>
    public void enableSwitchTableBut(bool isEnabled)
    {
        switchTableButton.interactable = isEnabled;
        switchTableButton.GetComponent<SwitchTableText>().SetEnabled(isEnabled);
    }

    /// <summary>
    /// Fills St1, St2, St3 and the name on the shared TrackingData instance; the value is set only
    /// when account details are cached.
    /// </summary>
    public void TrackSwitchGameAtBackToLobby()
    {
        TrackingData td = TrackingData.Instance;
        td.setSt1("BacktoLobbyMenu");
        td.setSt2("");
        td.setSt3("" + GamePlayUtils.Instance.getTrackGameID());
        td.setName("SwitchedGameLobby");

        CommonMessage.AccountDetailResponse accDetailResp = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
        if (accDetailResp != null)
        {
            td.setValue("" + accDetailResp.chipsStck.ToString());
        }
        TrackingUtility.getInstance().trackAction(td);
    }

    /// <summary>
    /// Mirrors onStoreClick, using gameIcon2 for the second listed game; the plain branch opens
    /// Settings instead.
    /// </summary>
    public void onSettingsClick(){
        closeMenu();
        if (Application.internetReachability == NetworkReachability.NotReachable)
            return;

        enableSwitchTableBut(true);

        CommonMessage.ABFeatures abFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();

        if (abFeatures != null && abFeatures.switchGameEnabled)
        {
            isSceneChanging = true;
            sendSwitchGameHandReq(0, gameIcon2 + 1, 0);
            ParentController.Instance.clearPredefinedChatData();
            ParentController.Instance.playNowButtonClicked(gameName[gameIcon2]);

            TrackSwitchGameAtBackToLobby();
        }
        else
        {
            ParentController.Instance.showSettingsPopup();
            TrackingData td = TrackingData.Instance;
            td.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
            td.setSt3("GamePlay");
            td.setName("MenuBtnStore");
            TrackingUtility.getInstance().trackAction(td);
        }
    }

    /// <summary>
    /// Every action path ends here, so each plays the click sound and deactivates the menu.
    /// </summary>
    public void closeMenu(){
        GamePlayUtils.playButtonClickSound();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Routes the popup system's hide to closeMenu, so hiding deactivates the object directly and
    /// plays the click sound.
    /// </summary>
    public override void hidePopup()
    {
        closeMenu();
    }

    /// <summary>
    /// Prefixes messages with the class name before passing them to ParentController.showLog.
    /// </summary>
    void showLog(string msg)
    {
        ParentController.showLog(CLASSNAME + " : " + msg);
    }

    void trackingSettingsClicked()
    {
        TrackingData td = TrackingData.Instance;
        td.setSt3("" + GamePlayUtils.Instance.getTrackGameID());
        td.setName("SettingsClicked");
        TrackingUtility.getInstance().trackAction(td);
    }

    /// <summary>
    /// Forwards to ParentController; the click handlers pass 0 for both the current and the target
    /// template id.
    /// </summary>
    void sendSwitchGameHandReq(int tempID, int targetGID, int targetTempID)
    {
        ParentController.Instance.sendSwitchHandlerReq(tempID, targetGID, targetTempID);
    }
}
