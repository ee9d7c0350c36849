/*
 * Lobby header bar that pins itself to the top-right corner of the screen area in Start and sends
 * each button click to a popup, and for settings also to a tracking event. Every handler plays the
 * shared button-click sound. Instance points to the latest awakened header and is cleared only
 * when that same header is destroyed.
 */
using CommonLibrary;
using UnityEngine;
using UnityEngine.UI;

public class LobbyHeader : MonoBehaviour {

	static LobbyHeader instance;

	[SerializeField]
	GameObject settingsButton;

	[SerializeField]
	GameObject infoButton;

	[SerializeField]
	GameObject rateUsButton;

	void Awake () {
		instance = this;
	}

	public static LobbyHeader Instance {
		get {
			return instance;
		}
	}

	void OnDestroy () {
		// The check stops a newer header's Instance from being cleared when an older one is
		// destroyed.
		if (instance == this) instance = null;
	}

	void Start() {
		Vector2 pos;
		pos = new Vector2();
		RectTransform rectTransform = (RectTransform)this.transform;
		// Subtracting half the width and height puts the rect's centre so that its edges touch the
		// right and top ends when its pivot is centred.
		pos.x = GameData.RIGHT_END - rectTransform.rect.width * 0.5f;
		pos.y = GameData.TOP_END - rectTransform.rect.height * 0.5f;
		this.transform.localPosition = pos;
	}

	public void onSettingsBtnClick () {
		ParentController.Instance.showSettingsPopup ();
		playButtonSound ();

		TrackingData td = TrackingData.Instance;
		td.setSt1 (string.Empty);
		td.setSt2 (string.Empty);
		// st3 carries the tracking game ID as a string; st1 and st2 are sent empty.
		td.setSt3 (string.Empty + GamePlayUtils.Instance.getTrackGameID());
		td.setName ("SettingsClicked");
		TrackingUtility.getInstance ().trackAction (td);
	}

	public void onInboxBtnClick () {
		playButtonSound ();
	}

	public void onRateUsBtnClick () {
		LobbyParentController.Instance.showRateUsPopup (true);
		playButtonSound ();
	}

	public void onInfoBtnClick () {
		ParentController.Instance.showInfoPopup (0f);
		playButtonSound ();
	}

	public void onBackMenuBtnClick () {
		playButtonSound ();
	}

	public GameObject SettingsButton {
		get {
			return settingsButton;
		}
	}

	public GameObject InfoButton {
		get {
			return infoButton;
		}
	}

	public GameObject RateUsButton {
		get {
			return rateUsButton;
		}
	}

	void playButtonSound () {
		GamePlayUtils.playButtonClickSound ();
	}

}
