/*
 * Drives the header bar of a game table. It pins itself to the top edge, picks the buy-button chip
 * image for the current game, shows the score-board button only for non-deals Rummy, and one
 * second after start may play a sale animation. Each button handler opens its popup or sends its
 * request through the shared controllers, then sends a tracking event built from the table ID, the
 * game's setup message and the account's chip stack. A static instance lets other code reach the
 * header and its buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonMessage;

public class GameHeader : MonoBehaviour {

	[SerializeField]
	private GameObject resultButton, settingsButton, backMenuButton, buyButton, infoButton;
	[SerializeField]
	private Image buyButtonImg;
	/// <summary>
	/// Read through Instance; null before any header wakes and after the current one is destroyed.
	/// </summary>
	private static GameHeader instance;
	[SerializeField]
	private Animator saleAnim;
	[SerializeField]
	private GameObject saleAnimObj;
	[SerializeField]
	private GameObject freeChipsButton;

	void Awake() {
		instance = this;
	}

	public static GameHeader Instance {
		get {
			return instance;
		}
	}

	/// <summary>
	/// Cleared only when it still points at this object, so destroying an older header does not
	/// wipe a newer one.
	/// </summary>
	void OnDestroy() {
		if (instance == this) instance = null;
	}

	// Use this for initialization
	void Start () {
		Vector2 temp = new Vector2 ();
		temp.x = 0.0f;
		// The centre goes half the header's height below TOP_END, so the top edge lines up with
		// it; for example, TOP_END 640 and height 100 give y 590.
		temp.y = GameData.TOP_END - ((RectTransform)transform).rect.height * 0.5f;
		transform.localPosition = temp;

		buyButtonImg.sprite = UtilLayer.Instance.getChip (GameData.Instance.gameId);

		// For gameId 2 the board shows unless RummyGameData reports deals Rummy; every other game
		// hides it.
		if (GameData.Instance.gameId == 2) {
			if (!RummyGameData.Instance.isDealsRummy ()) {
				resultButton.SetActive (true);
			} else {
				resultButton.SetActive (false);
			}
		} else {
			resultButton.SetActive (false);
		}

        saleAnimObj.SetActive(false);
        // After a one-second delay, onAnimStart checks the experiment flag.
        Invoke("onAnimStart", 1.0f);
    }

    public void showFreeChipsBtn()
    {
        freeChipsButton.SetActive(true);
    }

	public void showResultWindowButton(bool visible) {
		resultButton.SetActive (visible);
	}

    void onAnimStart()
    {
        ABFeatures aBExpModel = GameData.Instance.getSocketMessage<ABFeatures>();

        // The animation runs only in scenes 5, 7 and 9, and only when the ABFeatures message
        // exists with saleAnimation on; otherwise its object stays hidden from Start.
        if(BaseController.Instance.currentSceneIndex == 5 || BaseController.Instance.currentSceneIndex == 7 || BaseController.Instance.currentSceneIndex == 9)
        {
            if (aBExpModel != null && aBExpModel.saleAnimation)
            {
                saleAnimObj.SetActive(true);
                saleAnim.SetTrigger("isAnim");
            }
        }
    }

    public void onResultBtnClick() {
        // The busy cursor is turned on before the score-board request goes out; nothing in this
        // class turns it off.
        PopupLayer.Instance.enableBusyCursor = true;
        MessageHandler.Instance.sendMessage(new RummyMessage.GetScoreBoard ());
		GamePlayUtils.playButtonClickSound ();
		TrackingData data = TrackingData.Instance;
		data.setSt1 (GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
		data.setSt2 (string.Empty+RummyGameUtils.Instance.roundCount);
		data.setName ("GameBtnScoreBoard");
		TrackingUtility.getInstance ().trackAction (data);
	}

		public void onSettingsBtnClick() {
		ParentController.Instance.showSettingsPopup ();
		GamePlayUtils.playButtonClickSound ();
		TrackingData data = TrackingData.Instance;
		data.setSt1 (string.Empty);
		data.setSt2 (string.Empty);
		data.setSt3 (string.Empty+GamePlayUtils.Instance.getTrackGameID());

		data.setName ("SettingsClicked");
		TrackingUtility.getInstance ().trackAction (data);
	}

	public GameObject SettingsButton {
		get {
			return settingsButton;
		}
	}

	public GameObject ResultButton {
		get {
			return resultButton;
		}
	}

	public GameObject BackMenuButton {
		get {
			return backMenuButton;
		}
	}

	public GameObject BuyButton {
		get {
			return buyButton;
		}
	}

	public GameObject InfoButton {
		get {
			return infoButton;
		}
	}

	public void onBackMenuBtnClick() {
		GameParentController.Instance.showBackMenu ("Tap");
		GamePlayUtils.playButtonClickSound ();
		long gameIdLocal = 0;
		string tracker = string.Empty;
		// gameId 1, 2 and 3 pick the Teenpatti, Rummy or Poker setup message. Any other value, or
		// a missing message, leaves gameIdLocal at 0. Other values also leave tracker empty, so
		// the event name becomes _GameBtnBack.
		switch (GameData.Instance.gameId) {
		case 1:
			TeenpattiMessage.GameSetup tpGS = GameData.Instance.getSocketMessage<TeenpattiMessage.GameSetup> ();
			if (tpGS != null) {
				gameIdLocal = tpGS.gameId;
			}
			tracker = "TeenPatti";
			break;
		case 2:
			RummyMessage.GameSetup rGS = GameData.Instance.getSocketMessage<RummyMessage.GameSetup> ();
			if (rGS != null) {
				gameIdLocal = rGS.gameId;
			}
			tracker = "Rummy";
			break;
		case 3:
			PokerMessage.GameSetup pGS = GameData.Instance.getSocketMessage<PokerMessage.GameSetup> ();
			if (pGS != null) {
				gameIdLocal = pGS.gameId;
			}
			tracker = "Poker";
			break;
		}

		TrackingData data = TrackingData.Instance;
		data.setSt1 (string.Empty + GameData.Instance.currTableID + "_" + gameIdLocal);
        data.setSt2("BackMenu");
		data.setSt3 (string.Empty+GamePlayUtils.Instance.getTrackGameID());
		data.setName (tracker+"_GameBtnBack");

		CommonMessage.AccountDetailResponse adr = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse> ();
		// Without an account response, no value is set for this event.
		if (adr != null) {
			data.setValue (string.Empty+adr.chipsStck);
		}
		TrackingUtility.getInstance ().trackAction (data);
	}

	public void onInfoBtnClick() {
		ParentController.Instance.showInfoPopup ();
		GamePlayUtils.playButtonClickSound ();
		TrackingData data = TrackingData.Instance;
		data.setSt1 (GameData.Instance.currTableID + "_" + GameParentController.Instance.getGameNumber());
		// Poker (gameId 3) gets its own event name; every other game shares ClickedGameInfo.
		if (GameData.Instance.gameId == 3) {
			data.setName ("ClickedPokerInfo");
		} else {
			data.setName ("ClickedGameInfo");
		}
		TrackingUtility.getInstance ().trackAction (data);
	}

	public void onBuyBtnClick() {
		ParentController.Instance.showStorePopup (false, false);
		GamePlayUtils.playButtonClickSound ();
		TrackingData data = TrackingData.Instance;
		long gameIdLocal = 0;
		// Same gameId lookup as onBackMenuBtnClick, with 0 when the setup message is missing.
		switch (GameData.Instance.gameId) {
		case 1:
			TeenpattiMessage.GameSetup tpGS = GameData.Instance.getSocketMessage<TeenpattiMessage.GameSetup> ();
			if (tpGS != null) {
				gameIdLocal = tpGS.gameId;
			}
			break;
		case 2:
			RummyMessage.GameSetup rGS = GameData.Instance.getSocketMessage<RummyMessage.GameSetup> ();
			if (rGS != null) {
				gameIdLocal = rGS.gameId;
			}
			break;
		case 3:
			PokerMessage.GameSetup pGS = GameData.Instance.getSocketMessage<PokerMessage.GameSetup> ();
			if (pGS != null) {
				gameIdLocal = pGS.gameId;
			}
			break;
		}
		data.setSt1 (string.Empty+GameData.Instance.currTableID +"_"+gameIdLocal);
        data.setSt3 ("GamePlay");
		if (GameData.Instance.gameId == 3) {
			data.setName ("ChipsBuySelect");
		} else {
			data.setName ("GameBtnStore");
		}

		CommonMessage.AccountDetailResponse adr = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse> ();
		if (adr != null) {
			data.setValue (string.Empty+adr.chipsStck);
		}
		TrackingUtility.getInstance ().trackAction (data);
	}



}
