/*
 * Drives the store's game-currency dropdown: a header with the selected game's coin sprite and
 * name, and a panel that DOTween slides between two local Y positions.
 * GameData.Instance.selectedGameId is the shared state. init picks it from the scene and saved
 * preferences, the header and button list show it, and picking a game writes it back, saves it per
 * player and requests that game's shop from the server. Opening, closing and picking each send a
 * tracking event. On the first store visit outside a game, the panel opens by itself and nuj is
 * shown for up to 15 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CommonLibrary;

public class StoreDropdown : MonoBehaviour
{
	[SerializeField]
	Text txtHeader;
	[SerializeField]
	GameObject[] gameButtons;
	[SerializeField]
	GameObject imgArrowDown;
	[SerializeField]
	GameObject imgArrowUp;

	[SerializeField]
	Image imgHeaderCoin;
	[SerializeField]
	Sprite[] spGames;
	[SerializeField]
	GameObject darkBG;
	[SerializeField]
	GameObject nuj;
	
	[SerializeField]
	GameObject transparentBG;
	[SerializeField]
	GameObject dropdown;
	public bool isDropdownVisible = false;
	/// <summary>
	/// Closed and open local Y of the panel; opening tweens it from 400 to 97 over slideDownTime.
	/// </summary>
	float initDropdownPosY = 400;
	float finalDropdownPosY = 97;

	float slideDownTime = 0.3f;
	/// <summary>
	/// Game id selected when init last ran; tracking sends it as the previous choice.
	/// </summary>
	int oldCurrency;

	public static StoreDropdown instance;
	void Awake()
	{
		// Registers the static instance and hides the object; OnEnable decides whether it may stay
		// visible.
		instance = this;
		gameObject.SetActive (false);
	}

	public void OnEnable()
	{
		if (GameData.Instance.isDropDownEnabled) {
			gameObject.SetActive (true);
			init ();
		}
		else{
			gameObject.SetActive (false);
		}
	}

	public void showDropDown(bool isShow)
	{
		gameObject.SetActive (isShow);
	}

	void init()
	{
		nuj.SetActive (false);
		// Selection priority: inside a game, or with no saved choice, the current game is used.
		// Otherwise, if the out-of-chips flag is set, the game saved at that time is used;
		// otherwise the last game picked here. The flag is cleared below, so it applies to one
		// opening only.
		if((BaseController.Instance.isInGameScene) || (!PlayerPrefs.HasKey (UserData.Instance.playerID + "storeSelectedGameId"))){
			GameData.Instance.selectedGameId = GameData.Instance.gameId;
		}
		else if(PlayerPrefs.HasKey (UserData.Instance.playerID + "storeopenedfromoutofchips") && LocalStorageUtility.getBooleanValue(UserData.Instance.playerID + "storeopenedfromoutofchips")){
			GameData.Instance.selectedGameId = LocalStorageUtility.getIntValue(UserData.Instance.playerID + "storepsrgameid");
		}
		else{
			GameData.Instance.selectedGameId = LocalStorageUtility.getIntValue (UserData.Instance.playerID + "storeSelectedGameId");
		}

		oldCurrency = GameData.Instance.selectedGameId;
		darkBG.SetActive (false);
		transparentBG.SetActive (false);
		// Puts the panel at its closed position at once, without animation.
		dropdown.transform.localPosition = new Vector2 (0, initDropdownPosY);
		imgArrowDown.SetActive (true);
		imgArrowUp.SetActive (false);
		setHeaderData (GameData.Instance.selectedGameId);
		LocalStorageUtility.storeLocally (UserData.Instance.playerID + "storeopenedfromoutofchips", false);

		// Runs once per player, because the shown flag is stored before the delayed open.
		if ((!BaseController.Instance.isInGameScene) && (!LocalStorageUtility.getBooleanValue (UserData.Instance.playerID + "storeSelectGameNujShown"))) {
			LocalStorageUtility.storeLocally (UserData.Instance.playerID + "storeSelectGameNujShown", true);
			Invoke ("AutoShowDropDown", slideDownTime);
		}
	}

	void hideNuj()
	{
		// Also closes the panel with close type 4 if it is still open.
		if (isDropdownVisible) {
			headerClicked (4);
		}
		nuj.SetActive (false);
	}

	void AutoShowDropDown()
	{
		// Opens the panel (the close type is ignored when opening), then shows nuj once the slide
		// has had time to finish.
		headerClicked (0);
		Invoke ("showNuj", slideDownTime);
	}

	void showNuj()
	{
		nuj.SetActive (true);
		Invoke ("hideNuj", 15f);
	}

	void showDropDown()
	{
		darkBG.SetActive (true);
		transparentBG.GetComponent<Button> ().enabled = true;
		transparentBG.SetActive (true);
		imgArrowDown.SetActive (false);
		imgArrowUp.SetActive (true);
		dropdown.transform.DOLocalMoveY (finalDropdownPosY, slideDownTime);
		SendSawDropdownTracking ();
	}

	void hideDropDown(int closeType)
	{
		darkBG.SetActive (false);
		imgArrowDown.SetActive (true);
		imgArrowUp.SetActive (false);
		transparentBG.GetComponent<Button> ().enabled = false;
		// The transparent background's button is disabled at once, but the object stays active for
		// 0.8 s after the 0.2 s slide-up ends.
		dropdown.transform.DOLocalMoveY (initDropdownPosY, 0.2f).OnComplete (hideTransparentBgDelay);
		// isDropdownVisible is already false here, so hideNuj only hides nuj; the pending
		// 15-second hide is then cancelled.
		if (nuj.activeSelf) {
			hideNuj ();
			CancelInvoke ("hideNuj");
		}
		SendClosedDropdownTracking (closeType);

	}

	void hideTransparentBgDelay()
	{
		Invoke ("hideTransparentBg", 0.8f);
	}
	void hideTransparentBg()
	{
		transparentBG.SetActive (false);
	}

	// 1 header
	//2 back button
	//3 download task
	//4 nuj
	//5 game selected
	public void headerClicked(int closeType)
	{
		// The button list is refreshed before the panel moves, so the selected game's own button
		// is hidden.
		isDropdownVisible = !isDropdownVisible;
		setDropdownButtons ();
		if (isDropdownVisible) {
			showDropDown ();
		} else {
			hideDropDown (closeType);
		}
		AudioPlayer.instance.playSound (AudioPlayer.instance.OPEN_CARD_DISPLAY_OFF);
	}

	public void btnClicked(int gameID)
	{
		// Taps while offline are ignored, and the panel stays open.
		if(Application.internetReachability == NetworkReachability.NotReachable){
			return;
		}
		GameData.Instance.selectedGameId = gameID;
		// The flag is flipped here directly instead of through headerClicked, then the panel is
		// closed with type 5.
		isDropdownVisible = !isDropdownVisible;
		GameData.Instance.isStorePrefChanged = true;
		SendSelectedCurrencyTracking ();
		hideDropDown (5);
		sendStoreRequest (gameID);
		LocalStorageUtility.storeLocally (UserData.Instance.playerID + "storeSelectedGameId", gameID);
		setHeaderData (gameID);
		GamePlayUtils.playButtonClickSound ();
	}

	public void setHeaderData(int gameID)
	{
		// gameID indexes spGames directly, so each id passed in needs a sprite at that index; ids
		// outside 0–3 keep the previous header text.
		imgHeaderCoin.sprite = spGames[gameID];
		switch (gameID) {
		case 0:
			txtHeader.text = "COINS";
			break;
		case 1:
			txtHeader.text = "TEEN PATTI";
			break;
		case 2:
			txtHeader.text = "RUMMY";
			break;
		case 3:
			txtHeader.text = "POKER";
			break;
		}
	}


	void sendStoreRequest(int gameID)
	{

		CommonMessage.PaymentShopRequest request = new CommonMessage.PaymentShopRequest ();
		request.gameId = gameID;
		request.chipType = 1;
		request.paymentSkinType = 1;
		MessageHandler.Instance.sendMessage ( request); 
	}

	void setDropdownButtons()
	{
		for (int i = 0; i < gameButtons.Length; i++) {
			if (i == GameData.Instance.selectedGameId) {
				gameButtons [i].SetActive (false);
			} else {
				gameButtons [i].SetActive (true);
			}
		}
	}



	void SendSawDropdownTracking()
	{
		CommonMessage.UCMainLobbyResponse playerInfo= GameData.Instance.getSocketMessage<CommonMessage.UCMainLobbyResponse>();
		CommonMessage.AccountDetailResponse playChips = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
		TrackingData td = TrackingData.Instance;
		td.setSt1 ("" + GameData.Instance.selectedGameId);
		td.setSt3 ("" + GamePlayUtils.Instance.getTrackGameID());
		// Prefers the account chip stack and falls back to lobby tokens; if neither message is
		// cached, setValue is not called.
		if (playChips != null) {
			td.setValue ("" + playChips.chipsStck);
		} else if (playerInfo != null){
			td.setValue ("" + playerInfo.tokens);
		}
		td.setName ("SawStoreDrop");
		TrackingUtility.getInstance ().trackAction (td);
	}

	void SendSelectedCurrencyTracking()
	{
		CommonMessage.UCMainLobbyResponse playerInfo= GameData.Instance.getSocketMessage<CommonMessage.UCMainLobbyResponse>();
		CommonMessage.AccountDetailResponse playChips = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
		TrackingData td = TrackingData.Instance;
		td.setSt1 ("" + GameData.Instance.selectedGameId);
		td.setSt2 ("" + oldCurrency);
		td.setSt3 ("" + GamePlayUtils.Instance.getTrackGameID());

		if (playChips != null) {
			td.setValue ("" + playChips.chipsStck);
		} else if (playerInfo != null){
			td.setValue ("" + playerInfo.tokens);
		}
		td.setName ("SelectedStoreCurrency");
		TrackingUtility.getInstance ().trackAction (td);
	}

	void SendClosedDropdownTracking(int closeType)
	{
		TrackingData td = TrackingData.Instance;
		td.setSt1 ("" + GameData.Instance.selectedGameId);
		td.setSt2 ("" + oldCurrency);
		td.setSt3 ("" + GamePlayUtils.Instance.getTrackGameID());
		// The close type code is sent as the event value.
		td.setValue ("" + closeType);

		td.setName ("ClosedStoreCurrency");
		TrackingUtility.getInstance ().trackAction (td);
	}

}
