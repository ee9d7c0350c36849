/*
 * Handles the Android hardware back key. On Android, each frame checks whether Escape was
 * released, then decides whether a back action is allowed in the current scene. If it is, it
 * closes the store dropdown, closes the top popup, or passes the back action to the parent
 * controller (or shows the exit popup when offline). It finishes by sending a tracking event.
 * Scenes 4, 6 and 8 ignore the key unless a stored flag is set, and a busy cursor or a load in
 * progress blocks every action.
 */
using CommonLibrary;
using CommonMessage;
using UnityEngine;
using UnityEngine.UI;

public class AndroidBackKey : MonoBehaviour
{
	// Update is called once per frame
	void Update ()
	{
		// Other platforms skip the key check entirely. GetKeyUp is true only on the release frame,
		// so holding the key down triggers just one back action.
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyUp (KeyCode.Escape))
			{
				onBackKeyPressed ();
			}
		}
	}

	private void onBackKeyPressed()
	{
		ChangeLobbyMessage changeLobbyMessage = GameData.Instance.getSocketMessage<ChangeLobbyMessage>();
		// The per-scene gate applies only when no ChangeLobbyMessage is stored or its gid is not
		// 2. With gid 2, every scene goes straight on to the busy and popup checks.
		if (changeLobbyMessage == null || changeLobbyMessage.gid != 2)
		{
			// For scenes 4, 6 and 8, break continues with the back action and return drops the key
			// press, so each of those scenes needs its own local-storage flag to be true. Any
			// other scene index continues unconditionally.
			switch (BaseController.Instance.currentSceneIndex)
			{
	            case 4:
	                if (LocalStorageUtility.getBooleanValue("ConversionNUJUTP"))
	                {
	                    break;
	                }
	                else
	                {
	                    return;
	                }
	            case 6:
	                if (LocalStorageUtility.getBooleanValue("ConversionNUJUR"))
	                {
	                    break;
	                }
	                else
	                {
	                    return;
	                }
	            case 8:
	                if (LocalStorageUtility.getBooleanValue("ConversionNUJUP"))
	                {
	                    break;
	                }
	                else
	                {
	                    return;
	                }
			}
		}

		// When Busy cursor is turned ON, no back operations are permitted, so return
		if (PopupLayer.Instance.hasBusyCursor || GameLoader.Instance.IsLoading)
			return;

		// Close Dropdown if open. We need to avoid other popups being closed, so return
		if (StoreDropdown.instance != null && StoreDropdown.instance.isDropdownVisible)
		{
			StoreDropdown.instance.headerClicked(2);
			// Returning here also skips trackBackMenu, so closing the dropdown is not tracked.
			return;
		}

		// Only when no popup is left does the back key act on the scene itself: the controller
		// handles it when the network is connected, otherwise the exit-game popup is shown.
		if (GamePlayUtils.Instance.hasClosedAllPopups())
		{
			if (GamePlayUtils.Instance.isNetConnected)
			{
				ParentController.Instance.onBackKeyPressed();
			}
			else
			{
				GamePlayUtils.Instance.showExitGamePopup();
			}
		}
		else
		{
			//___Removes popup layers created by clicking on settings in each game etc.
			GamePlayUtils.Instance.removeTopPopup(true);
		}

		// Reached after a popup close or a scene-level back, but not after any of the early
		// returns above.
		this.trackBackMenu();

	}

	/// <summary>
	/// Builds st1 as "&lt;currTableID&gt;_&lt;tid&gt;", where tid comes from the setup message for
	/// game 1, 2 or 3, and is 0 if no setup message is stored; table 15 with setup gameId 300 gives
	/// "15_300". For any other gameId, gameName stays empty and the name becomes "_DeviceBack".
	/// </summary>
	private void trackBackMenu()
	{
		long tid = 0;
		string gameName = string.Empty;
		switch(GameData.Instance.gameId)
		{
		case 1:
			TeenpattiMessage.GameSetup teenPattiSetUp = GameData.Instance.getSocketMessage<TeenpattiMessage.GameSetup>();
			if (teenPattiSetUp != null)
			{
				tid = teenPattiSetUp.gameId;
			}
			gameName = "TeenPatti";
			break;
		case 2:
			RummyMessage.GameSetup rummySetUp = GameData.Instance.getSocketMessage<RummyMessage.GameSetup>();
			if (rummySetUp != null)
			{
				tid = rummySetUp.gameId;
			}
			gameName = "Rummy";
			break;
		case 3:
			PokerMessage.GameSetup pokerSetUp = GameData.Instance.getSocketMessage<PokerMessage.GameSetup>();
			if (pokerSetUp != null)
			{
				tid = pokerSetUp.gameId;
			}
			gameName = "Poker";
			break;
		}

		TrackingData trackingData = TrackingData.Instance;
		trackingData.setSt1(string.Empty + GameData.Instance.currTableID + "_" + tid);
		trackingData.setSt2 ("BackMenu");
		trackingData.setSt3(string.Empty + GamePlayUtils.Instance.getTrackGameID());
		trackingData.setName (gameName + "_DeviceBack");
		UCMainLobbyResponse ucMainLobbyResponse = GameData.Instance.getSocketMessage<UCMainLobbyResponse>();
		AccountDetailResponse accountDetailResponse = GameData.Instance.getSocketMessage<AccountDetailResponse>();		
		if(accountDetailResponse != null)
		{
			trackingData.setValue(string.Empty + accountDetailResponse.chipsStck);
		}

		// Runs after the chip-stack assignment, so in the lobby (gameId 0) with a lobby response
		// stored, tokens replace the chip stack as the tracked value.
		if(GameData.Instance.gameId == 0 && ucMainLobbyResponse != null)
		{
			trackingData.setValue(string.Empty + ucMainLobbyResponse.tokens);
		}

		TrackingUtility.getInstance().trackAction(trackingData);
	}

}
