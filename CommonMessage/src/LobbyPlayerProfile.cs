/*
 * Player profile panel in the lobby that shows the name, picture and a currency counter whose
 * layout depends on BaseController.currentSceneIndex. Scene 3 shows tokens only; other scenes show
 * chips, hammers in scene 4, or a token figure made from chips divided by the ABFeatures exchange
 * rate until a per-scene local flag is set. Values come from socket messages cached in GameData.
 * animateToken lifts the panel onto the popup layer and flies the token group toward
 * ConversionAnimPopup, and resetChipsPosition and killConversionAnimation undo that. The panel's
 * home positions, captured in Awake, and the last shown amounts are kept so counters and layout
 * can be restored.
 */
using System;
using CommonLibrary;
using CommonMessage;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LobbyPlayerProfile : MonoBehaviour
{
	[SerializeField]
	Text playerName;

	[SerializeField]
	Image playerImage;

	[SerializeField]
	GameObject tokens;

	[SerializeField]
	LabelTick tokenCount;

	[SerializeField]
	GameObject hammers;

	[SerializeField]
	LabelTick hammerCount;

	[SerializeField]
	GameObject chips;

	[SerializeField]
	Image chipImage;

	[SerializeField]
	LabelTick chipCount;

	public Button backToLobby;

	[SerializeField]
	GameObject backToLobby_tooltip;

	/// <summary>
	/// Handle for the token scale or conversion tween, so resetChipsPosition and
	/// killConversionAnimation can stop it.
	/// </summary>
	Tween tokenJumpTween;
	Tween chipJumpTween;

	static LobbyPlayerProfile instance;

	/// <summary>
	/// Last chip and hammer totals shown by updateChipsBonus; they start at 0, so the first call
	/// ticks up from zero.
	/// </summary>
	long oldChipsAmt;
	long oldHammerCount;

	/// <summary>
	/// Home positions of the chip and token groups, read in Awake before any layout or animation
	/// moves them.
	/// </summary>
	Vector2 chipPosition;
	Vector2 tokenPosition;

	Sequence tokenAnimSequence;

	void Awake()
	{
		instance = this;
		chipPosition = chips.transform.localPosition;
		tokenPosition = tokens.transform.localPosition;
	}

	public static LobbyPlayerProfile Instance
	{
		get
		{
			return instance;
		}
	}

	void OnDestroy()
	{
		if (instance == this) instance = null;
	}

	// Use this for initialization
	void Start()
	{
		RectTransform trans = (RectTransform)this.transform;
		Vector2 pos;
		pos = new Vector2();
		// The panel is placed from the left and top screen ends by fixed fractions of its own
		// size.
		pos.x = GameData.LEFT_END + trans.rect.width * 0.625f;
		pos.y = GameData.TOP_END - trans.rect.height * 0.71f;
		this.transform.localPosition = pos;

		String strFull = "";
		// Names of 16 characters or more are cut to 14 plus "...", so a 20-character name shows
		// its first 14 characters; a 15-character name is shown whole.
		if (CommonLibrary.UserData.Instance.firstName.Length >= 16) {
			strFull = CommonLibrary.UserData.Instance.firstName.Substring (0, 14);
			strFull += "...";
		} else {
			strFull = CommonLibrary.UserData.Instance.firstName;
		}
		playerName.text = strFull;
	}

	void OnEnable()
	{
		// The profile picture is requested again each time the panel is enabled.
		ImageDownloader.Instance.downloadMyFBProfilePic(playerImage);
	}

	public void updateChipsBonus ()
	{
		AccountDetailResponse mainLobbyresp = GameData.Instance.getSocketMessage<AccountDetailResponse> ();

		// In scene 3 the token counter shows chipsStck; elsewhere chips and hammers tick
		// separately. Each counter ticks from the remembered old value to the new one, and the new
		// value is then stored for the next call.
		if (BaseController.Instance.currentSceneIndex == 3) {
			if (mainLobbyresp != null) {
				tokenCount.setInitialValue (oldChipsAmt, true);

				long toTicks = mainLobbyresp.chipsStck;
				tokenCount.setTick (toTicks, true);
				oldChipsAmt = toTicks;

				tokenCount.startTicking ();
			}
		} else {
			if (mainLobbyresp != null) {
				chipCount.setInitialValue (oldChipsAmt, true);
				hammerCount.setInitialValue (oldHammerCount, true);

				long toTicks = mainLobbyresp.chipsStck;

				chipCount.setTick (toTicks, true);
				oldChipsAmt = toTicks;

				chipCount.startTicking ();

				toTicks = mainLobbyresp.forceToken;

				hammerCount.setTick (toTicks, true);
				oldHammerCount = toTicks;

				hammerCount.startTicking ();
			}
		}
	}

	public GameObject getChipIcon ()
	{
		return this.chipImage.gameObject;
	}

	/// <summary>
	/// Only for the two listed app identifiers and only when the lobby message has gid 2: the back
	/// button is hidden unless an upgrade message is cached, and then it shows outside scene 3.
	/// </summary>
	public void URtoUCupgrade(){
		Debug.Log ("DevTwo->> 6291513" + GameData.Instance.getSocketMessage<RummyMessage.URUpgradeNUJ> ());
		if(UnityEngine.Application.identifier.Equals ("com.evsanor.ultimaterummy.playstore") || UnityEngine.Application.identifier.Equals ("com.evsanor.ultimaterummy.ios")){
			ChangeLobbyMessage changeLobbyMessageResp = GameData.Instance.getSocketMessage<ChangeLobbyMessage> ();
			RummyMessage.URUpgradeNUJ isURUpgradeNUJ = GameData.Instance.getSocketMessage<RummyMessage.URUpgradeNUJ> ();
			if (changeLobbyMessageResp != null && changeLobbyMessageResp.gid == 2) {
				if (isURUpgradeNUJ == null) {
					backToLobby.gameObject.SetActive (false);
				} else {
					backToLobby.gameObject.SetActive (BaseController.Instance.currentSceneIndex == 3 ? false : true);
				}
			}
		}
	}

	public void updateChips (bool onPurchase = false)
	{
		// Set from the scene first; URtoUCupgrade may then hide it again.
		backToLobby.gameObject.SetActive (BaseController.Instance.currentSceneIndex == 3 ? false : true);
		URtoUCupgrade ();
		if (BaseController.Instance.currentSceneIndex == 3) {
			tokens.SetActive (true);
			hammers.SetActive (false);
			chips.SetActive (false);
            
			UCMainLobbyResponse mainLobbyresp = GameData.Instance.getSocketMessage<UCMainLobbyResponse> ();

			// After a purchase the token count comes from the account details' chipsStck rather
			// than from the main-lobby tokens field.
			if (onPurchase) {
				AccountDetailResponse accDetResp = GameData.Instance.getSocketMessage<AccountDetailResponse> ();
				if (accDetResp != null) {
					tokenCount.setInitialValue (accDetResp.chipsStck, true);
				}
			} else
			if (mainLobbyresp != null) {
				tokenCount.setInitialValue (mainLobbyresp.tokens, true);
			}
		} else {

			bool shouldShowTokenUI = true;

			ChangeLobbyMessage changeLobbyMessageResp = GameData.Instance.getSocketMessage<ChangeLobbyMessage> ();
			// For the two listed apps in lobby gid 2 the token view is never shown and chips are
			// shown instead.
			if (UnityEngine.Application.identifier.Equals ("com.evsanor.ultimaterummy.playstore") || UnityEngine.Application.identifier.Equals ("com.evsanor.ultimaterummy.ios")) {
				if (changeLobbyMessageResp != null && changeLobbyMessageResp.gid == 2) {
					shouldShowTokenUI = false;
				}
			}

			bool tokensShown = false;
			// Scenes 4, 6 and 8 each show the token view until their own stored conversion flag
			// becomes true.
			if ((BaseController.Instance.currentSceneIndex == 4 && !CommonLibrary.LocalStorageUtility.getBooleanValue ("ConversionNUJUTP"))
				|| ((BaseController.Instance.currentSceneIndex == 6 && !CommonLibrary.LocalStorageUtility.getBooleanValue ("ConversionNUJUR")))
				|| ((BaseController.Instance.currentSceneIndex == 8 && !CommonLibrary.LocalStorageUtility.getBooleanValue ("ConversionNUJUP")))
			) {
				if (shouldShowTokenUI) {
					tokens.SetActive (true);

					AccountDetailResponse accDetResp = GameData.Instance.getSocketMessage<AccountDetailResponse> ();
					if (accDetResp != null) {
						ABFeatures aBFeatures = GameData.Instance.getSocketMessage<ABFeatures> ();
						if (aBFeatures != null) {
							// Chips are shown as tokens at the exchange rate and cut to a whole
							// number; for example 12,500 chips at a rate of 100 show 125 tokens.
							double tokenVal = accDetResp.chipsStck / aBFeatures.exchangeRate;
							tokenCount.setInitialValue ((long)tokenVal, true);
						}
					}
					chips.SetActive (false);
					// The token group takes the chip group's spot, which is read before the chips
					// are moved below.
					tokens.transform.localPosition = chips.transform.localPosition;
					tokensShown = true;
				}
			}
			if (!tokensShown) {
				tokens.SetActive (false);
				chips.SetActive (true);
			}
           
			bool isRummy = BaseController.Instance.currentSceneIndex == 4;
			chipImage.sprite = UtilLayer.Instance.getChip (GameData.Instance.gameId);
			// The chip group is moved 10 units up in scene 4 and 10 units down in other scenes,
			// and hammers appear only in scene 4.
			chips.transform.localPosition = new Vector2 (0, (isRummy ? 1 : -1) * 10);
			hammers.SetActive (isRummy);

			AccountDetailResponse accountDetailResponse = GameData.Instance.getSocketMessage<AccountDetailResponse> ();
			if (accountDetailResponse != null) {
				// The chip and hammer counters are filled whether or not the token view was
				// chosen.
				chipCount.setInitialValue (accountDetailResponse.chipsStck, true);
				hammerCount.setInitialValue (accountDetailResponse.forceToken, true);
			}
		}
	}

	/// <summary>
	/// Shows the tooltip at most once: it needs the back button to be visible and scene 4, 6 or 8,
	/// and a stored flag blocks later showings.
	/// </summary>
	void showBackToLobbyTooltip ()
	{
		if(!backToLobby.gameObject.activeSelf){
			return;
		}
		if (BaseController.Instance.currentSceneIndex == 4 || BaseController.Instance.currentSceneIndex == 6
			|| BaseController.Instance.currentSceneIndex == 8) {
			if (!CommonLibrary.LocalStorageUtility.getBooleanValue ("BackToLobby_tooltip")) {
				backToLobby_tooltip.gameObject.SetActive (BaseController.Instance.currentSceneIndex == 3 ? false : true);
				CommonLibrary.LocalStorageUtility.storeLocally ("BackToLobby_tooltip", true);
			}
		}
	}

	public void setAvatar (String avatarImg, String avatarName)
	{
		// An empty value or "na" keeps the current picture or name; the picture loads
		// asynchronously and is set in the callback.
		if (avatarImg != null && avatarImg.Length > 0 && !avatarImg.Equals ("na")) {
			ImageDownloader.Instance.loadImage ("https://assets.cardgames.example/images/avatar/" + avatarImg + ".png",
					delegate(Sprite sprite, string picURL) {
					playerImage.sprite = sprite;
				}, string.Empty, false);
		}

		if (avatarName != null && avatarName.Length > 0 && !avatarName.Equals ("na")) {      
			playerName.text = avatarName;
		}
	}

	public void backToLobbyClicked ()
	{
		GamePlayUtils.playButtonClickSound ();
		// The busy cursor is turned on before the main-lobby request is sent.
		PopupLayer.Instance.enableBusyCursor = true;
		int GID = 0;
		// Game IDs 1, 2 and 3 are passed through as they are; any other ID sends 0.
		switch (GameData.Instance.gameId) {
			case 1: 
				GID = 1;
					break;
			case 2: 
				GID = 2;
					break;
			case 3: 
				GID = 3;
					break;
		}         
		UCMainLobbyRequest ucMainLobbyRequest = GameData.Instance.getUcMainLobbyRequest (GID);
		MessageHandler.Instance.sendMessage (ucMainLobbyRequest);

		NumberData.popupLocation = 1;
		StartCoroutine (LobbyParentController.Instance.ShowBtnShrinkAnim ());

		TrackingData td = TrackingData.Instance;
		td.setSt1 (string.Empty);
		td.setSt2 (string.Empty);
		td.setSt3 (string.Empty + GamePlayUtils.Instance.getTrackGameID());
		td.setName ("TappedOtherGames");

		AccountDetailResponse data = GameData.Instance.getSocketMessage<AccountDetailResponse> ();
		if (data != null) {
			// The chip stack is added to the tracking event only when account details are cached.
			td.setValue (string.Empty + data.chipsStck);
		}
		TrackingUtility.getInstance ().trackAction (td);
	}

	void showLog (string msg)
	{
		ParentController.showLog (GetType ().Name + " : " + msg);
	}

	public Vector2 getChipPosition ()
	{
		// Turns the token group's local position into world space through this panel's transform.
		return this.transform.TransformPoint (tokens.transform.localPosition);
	}

	public GameObject getToken ()
	{
		return tokens.transform.GetChild (0).gameObject;
	}

	/// <summary>
	/// Starts from a clean state (tweens killed, home positions restored), then hides the back
	/// button that the reset turned on and moves the panel onto popup layer2 so it draws above
	/// other content.
	/// </summary>
	public void animateToken ()
	{
		if (BaseController.Instance.currentSceneIndex == 3) {
			return;
		}

		resetChipsPosition (false);
		backToLobby.gameObject.SetActive (false);
		this.transform.SetParent (PopupLayer.Instance.layer2);
		this.transform.SetSiblingIndex (100);


		double tokenVal = 0;
		// Read after reparenting, so it is the panel's position in the popup layer.
		Vector2 pos = this.transform.localPosition;

		AccountDetailResponse accDetResp = GameData.Instance.getSocketMessage<AccountDetailResponse> ();
		if (accDetResp != null) {
			ABFeatures aBFeatures = GameData.Instance.getSocketMessage<ABFeatures> ();
			if (aBFeatures != null) {
				tokenVal = accDetResp.chipsStck / aBFeatures.exchangeRate;
				tokenCount.setInitialValue ((long)tokenVal, true);
				tokens.SetActive (true);
				// In scene 4 the token group is raised 25 units.
				if (BaseController.Instance.currentSceneIndex == 4) {
					tokens.transform.localPosition = new Vector2 (tokens.transform.localPosition.x, tokens.transform.localPosition.y + 25);
				}
			}
		}

		// The move target subtracts the panel position; for example a pos of (100, 300) gives a
		// target of (-350, -380).
		tokenAnimSequence = DOTween.Sequence ()
			.Append (tokens.transform.DOLocalMove (new Vector2 (-250 - pos.x, -80 - pos.y), 0.5f));
		// Join adds the 1.6x scale to the same 0.5 s step, and the delay and completion apply to
		// the whole sequence, so tokenJumpTween refers to that sequence.
		tokenJumpTween = tokenAnimSequence.Join (tokens.transform.DOScale (new Vector3 (1.6f, 1.6f, 0), 0.5f))
			.SetDelay (0.5f)
			.OnComplete (delegate {
				tokens.SetActive (false);

				ConversionAnimPopup.Instance.goldChipCountObj.SetActive (true);

				// Totals above 999,999,999 use the short normalized form; smaller ones use the
				// localized full number.
				ConversionAnimPopup.Instance.tokensAmountFlying.text = (long)tokenVal > 999999999L ? ConversionUtility.getNormalizedNumber ((long)tokenVal,2,4) : ConversionUtility.getLocalizedNumber ((double)(long)tokenVal, true);
				ConversionAnimPopup.Instance.scaleEqualTxt ();

			});
	}

	/// <summary>
	/// Ticks the chip counter from 0 up to chipsStck, but only when both the account details and
	/// ABFeatures are cached; scene 3 is skipped.
	/// </summary>
	public void animateChip ()
	{
		if (BaseController.Instance.currentSceneIndex == 3) {
			return;
		}

		chips.SetActive (true);

		AccountDetailResponse accDetResp = GameData.Instance.getSocketMessage<AccountDetailResponse> ();
		if (accDetResp != null) {
			ABFeatures aBFeatures = GameData.Instance.getSocketMessage<ABFeatures> ();
			if (aBFeatures != null) {
				double chipVal = accDetResp.chipsStck / aBFeatures.exchangeRate;
				chipCount.setInitialValue (0, true);
				chipCount.setTick (accDetResp.chipsStck, true);
				chipCount.startTicking ();
			}
		}
	}

	/// <summary>
	/// Lifts the panel onto popup layer2 at normal scale and shows tokens without animating them.
	/// </summary>
	public void enableTokensView ()
	{
		this.transform.SetParent (PopupLayer.Instance.layer2);
		this.transform.SetSiblingIndex (100);
		this.transform.localScale = new Vector2 (1f, 1f);
		tokens.SetActive (true);
	}

	public void resetChipsPosition (bool showBackToLobbyTooltip = false)
	{
		LobbyParentController.Instance.resetPlayerProfilePosition ();

		if (tokenJumpTween != null) {
			// Kill(false) stops a tween where it is without jumping to its end values.
			tokenJumpTween.Kill (false);
		}
		if (chipJumpTween != null) {
			chipJumpTween.Kill (false);
		}
			
		// A zero-duration tween snaps the scale back to 1 and is stored so later kills target it.
		tokenJumpTween = tokens.transform.DOScale (new Vector3 (1, 1, 0), 0f);
		chips.transform.localPosition = chipPosition;
		tokens.transform.localPosition = tokenPosition;
		tokens.SetActive (false);
		// Turned on here so that URtoUCupgrade can hide it again for the gid 2 upgrade case.
		backToLobby.gameObject.SetActive (true);
		URtoUCupgrade ();
		if (showBackToLobbyTooltip) {
			this.showBackToLobbyTooltip ();
		}
	}

	/// <summary>
	/// Stops the conversion sequence, both tweens and the popup's own animation, but does not
	/// restore any positions.
	/// </summary>
	public void killConversionAnimation ()
	{
		if (tokenAnimSequence != null) {
			tokenAnimSequence.Kill (false);
		}
		if (tokenJumpTween != null) {
			tokenJumpTween.Kill (false);
		}
		if (chipJumpTween != null) {
			chipJumpTween.Kill (false);
		}
		if (ConversionAnimPopup.Instance != null) {
			ConversionAnimPopup.Instance.killConversionAnimation ();
		}
	}

}
