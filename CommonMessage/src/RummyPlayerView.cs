/*
 * Drives one seat's on-screen player view at a rummy table. It places the seat's widgets from
 * per-chair position tables and fills the name, picture and chip balance from a player message. It
 * also animates joins, leaves, bet raises, the dealer icon, result banners, chat bubbles and win
 * effects. The string field currentPlayerState decides which banner and grey overlay show and
 * whether the seat counts as playing. setPlayerData clears the previous occupant before showing
 * the new one, and clearPlayerData reverses it, optionally after flying chips to the dealer.
 * Shared singletons supply the game mode, the current turn and the saved round state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CommonLibrary;
using System;
using System.Collections.Generic;

using Facebook.Unity;  //to change picture download since facebook has updated its urls

public class RummyPlayerView : MonoBehaviour {

	/// <summary>
	/// Static, so every seat shares it; Awake sets it from the runtime type name and log lines use
	/// it as a prefix.
	/// </summary>
	private static string CLASSNAME;

	/// <summary>
	/// setPosition makes this true only for chair 0. It gates the score block, the own-picture
	/// download, the alert sound and which win sound plays.
	/// </summary>
	public bool isMe;
	public int chairNumber;

	// bet section
	[SerializeField] private Image staticBet;
	[SerializeField] private Image dynamicBet;
	[SerializeField] private Image betArrow;
	[SerializeField] private LabelTick staticBetAmount;
	[SerializeField] private LabelTick dynamicBetAmount;
	[SerializeField] private LabelTick playerChips;
	[SerializeField] private CanvasGroup canvasGroup;
	[SerializeField] private CanvasGroup dynamicBetCanvas;
	[SerializeField] private GameObject chipsBlock;
	[SerializeField] private GameObject chipsBlockChip;
	[SerializeField] private GameObject chipsBlockChip_dr;
	[SerializeField] private GameObject scoreBlock;
	[SerializeField] private Image chipsBlockBg;

	public Animator starAnimation;
	public Animator particleAnimation;
	public Image chip;
	public Image profilebg;
	public Image dealerIcon;
	public Image rayeffect;
	public TurnTimer turnTimer;
	public Text playername;
	public GameObject bannerGroup;
	public Text playerBannerText;
	public LabelTick handScore;
	public Image dropBanner;
	public Image lostBanner;
	public Image wonBanner;
	/// <summary>
	/// Local Y where the banner group is parked out of view. showPlayerBanner treats any Y above -5
	/// as a banner already on screen.
	/// </summary>
	private const int BANNER_OUT_POS = -40;

	//local params
	private long _playerStake;
	private int _seatID;
	private string profilePicURL = string.Empty;			//for new player: setPlayerData(), from other players: showPlayerInfo()
	/// <summary>
	/// Compared by exact text in isPlayingPlayer and resetPlayerProfile, so any value set elsewhere
	/// must match those literals character for character.
	/// </summary>
	private string currentPlayerState = "Seat\nOpen";
	/// <summary>
	/// Display names longer than this are cut, e.g. "abcdefgh" becomes "abcdef".
	/// </summary>
	private readonly int nameLength = 6;
	private RummyMessage.Player playerData;
	public GameObject chatgrp;
	public Image chatImg;
	public Text chatText;

	//for Facebook
	public Image profilePic;

	public Image dropState;
	/// <summary>
	/// Score of the banner last shown. resetPlayerProfile reuses it to redraw the banner without
	/// animation.
	/// </summary>
	private int score;
	private int bannerScore;
	private RummyGameData.GameResultTypes bannerState;
	/// <summary>
	/// Update advances the raise-arrow frame once more than this many seconds have built up.
	/// </summary>
	private float frameDuration = 0.25f;
	private float timeElapsed = 0;

	/// <summary>
	/// Update indexes this modulo 4, so it needs at least four sprites. Element 0 is the resting
	/// frame restored by stopUpArrowAnim.
	/// </summary>
	public Sprite[] raiseAnimSprites;
	private int nextFrameIndex = 0;
	private bool isAnimateUpArrow = false;
	private Sequence betRaiseTween;
	private Sequence playerJoinLeaveAnimation;

	/// <summary>
	/// Holds the profile image's starting sprite so removePlayerCompletely can put it back when a
	/// player leaves.
	/// </summary>
	private Sprite silhoutteMaleImage;

	[SerializeField] private Text txtNujMessage;
	[SerializeField] private GameObject nujSpeachBubble;
	[SerializeField]	private GameObject DR_WinnerWinAnim;
	[SerializeField] private GameObject DR_RunnerWinAnim;

	public void Awake () {
		CLASSNAME = this.GetType().Name;
		// Must be captured before any download replaces profilePic.sprite.
		silhoutteMaleImage = profilePic.sprite;
	}

	/// <summary>
	/// Seats start invisible (alpha 0) with a zero-scale turn timer until setPlayerData or
	/// setVisible shows them. Only other players' chip labels get the 9999 threshold.
	/// </summary>
	public void Start () {
		seatID = chairNumber;
		// calling turntimer functions
		if (isMe) {
			handScore.setInitialValue(0);
		}
		else {
			playerChips.setThresholdValue(9999);
		}
		playerChips.setInitialValue(0);
		turnTimer.setScale(0);
		canvasGroup.alpha = 0;
	}

	void Update() {
		// The timer resets to 0 instead of subtracting the overshoot, so each frame lasts at least
		// 0.25 s plus up to one render frame. With nextFrameIndex 5 the arrow shows sprite 1.
		if (isAnimateUpArrow) {
			timeElapsed += Time.deltaTime;
			if(timeElapsed > frameDuration) {
				betArrow.sprite = raiseAnimSprites[nextFrameIndex % 4];
				timeElapsed = 0;
				nextFrameIndex++;
			}
		}
	}

	/// <summary>
	/// chairNumber indexes every RummyPlayerPositions array, so it must be within their bounds.
	/// Chair 0 becomes the local player and is the only seat with a score block.
	/// </summary>
	public void setPosition(int chairNumber) {
		this.chairNumber = seatID = chairNumber;
		isMe = chairNumber == 0;
		scoreBlock.SetActive(isMe);

		transform.localPosition = RummyPlayerPositions.PLAYER_POSITION [chairNumber];
		chipsBlock.transform.localPosition = RummyPlayerPositions.CHIPBAR_POSITION [chairNumber];

		dealerIcon.transform.localPosition = RummyPlayerPositions.DEALER_ICON_POSITION [chairNumber];
		staticBet.transform.localPosition = RummyPlayerPositions.BET_POSITION [chairNumber];
		dynamicBet.transform.localPosition = RummyPlayerPositions.BET_POSITION [chairNumber];
		betArrow.transform.localPosition = RummyPlayerPositions.ARROW_POSITION [chairNumber];
		chatgrp.transform.localPosition = RummyPlayerPositions.CHAT_POSITION [chairNumber];
		// The chat image takes its X scale per chair from a table, while Y and Z stay 1.
		chatImg.transform.localScale = new Vector3(RummyPlayerPositions.CHAT_GROUP_SCALE_X [chairNumber], 1, 1);
		playerChips.transform.localPosition = RummyPlayerPositions.PLAYER_CHIP_POSITION [chairNumber];
	}

	private void startUpArrowAnim() {
		timeElapsed = 0;
		nextFrameIndex = 0;
		isAnimateUpArrow = true;
	}

	private void stopUpArrowAnim() {
		timeElapsed = 0;
		nextFrameIndex = 0;
		isAnimateUpArrow = false;
		betArrow.sprite = raiseAnimSprites[0];
	}

	/// <summary>
	/// Returns 0 for an empty seat. setPlayerAsPlayingPlayer compares this against the seat list,
	/// so an empty seat only matches an id of 0.
	/// </summary>
	public long playerID {
		get {
			long pId = 0;
			if (playerData != null) {
				pId = playerData.userID;
			}
			return pId;
		}
	}

	public int seatID {
		get {
			return _seatID;
		}
		set {
			_seatID = value;
		}
	}

	public long playerStake {
		get{ return _playerStake; }
	}

	/// <summary>
	/// clearPlayerData(false, false) never takes the chip-to-dealer path, so it runs synchronously:
	/// it nulls playerData and resets the view before the new data is stored. The chip icon follows
	/// the deals-rummy mode, and the chip background is hidden for the local seat.
	/// </summary>
	public void setPlayerData(RummyMessage.Player data, bool animate) {
		clearPlayerData(false, false); //Destroy previous player's item if any
		this.playerData = data;

		if (RummyGameData.Instance.isDealsRummy()) {
			chipsBlockChip_dr.SetActive(true);
			chipsBlockChip.SetActive(false);
		} else {
			chipsBlockChip_dr.SetActive(false);
			chipsBlockChip.SetActive(true);
		}

		if (isMe) {
			chipsBlockBg.enabled = false;
		} else {
			chipsBlockBg.enabled = true;
		}

		// Without a Facebook id above 1000 or a non-empty imageURL, the URL stays empty. The
		// imageURL branch needs imageURL to be non-null.
		profilePicURL = string.Empty;
		//facebook and url

		if (data.fbuid > 1000) {
			if (AccessToken.CurrentAccessToken != null) {
				profilePicURL = ImageURLGenerator.getFbProfilePicUrl (data.fbuid, AccessToken.CurrentAccessToken.TokenString, 100);
			} else {
				profilePicURL = ImageURLGenerator.getFbProfilePicUrl (data.fbuid, null, 100);
			}
		} else if (data.imageURL.Length > 0) {
			profilePicURL = ImageURLGenerator.getBotURL (data.imageURL);
		}
		// Appending string.Empty turns a null loginID into an empty name instead of passing null.
		showPlayerInfo(data.loginID + string.Empty);

		ParentController.showLog(CLASSNAME+" : setPlayerData() : "+data.toJSON()+" : animate = "+animate);

		// Fades in while growing to 1.1 over 0.4 s. It then settles through 0.95, 1.03 and 1, each
		// over 0.12 s (0.4 × 0.3), about 0.76 s in all. Only the non-animated path calls
		// resetPlayer, which, with playerData now set, recomputes the playing state.
		if (animate) {
			//scale player image size from 0.2 to 1.1, 0.95, 1.03, 1
			canvasGroup.alpha = 0;
			transform.localScale = new Vector3 (0.2f, 0.2f, 1);
			float delay = 0.4f;
			float speed = delay * 0.3f;
			playerJoinLeaveAnimation = DOTween.Sequence ();
			playerJoinLeaveAnimation.Append (DOTween.To (() => canvasGroup.alpha, x => canvasGroup.alpha = x, 1, delay));
			playerJoinLeaveAnimation.Join (canvasGroup.transform.DOScale (new Vector3 (1.1f, 1.1f, 1), delay));
			playerJoinLeaveAnimation.Append (canvasGroup.transform.DOScale (new Vector3 (0.95f, 0.95f, 1), speed));
			playerJoinLeaveAnimation.Append (canvasGroup.transform.DOScale (new Vector3 (1.03f, 1.03f, 1), speed));
			playerJoinLeaveAnimation.Append (canvasGroup.transform.DOScale (new Vector3 (1f, 1f, 1), speed));
		} else {
			canvasGroup.alpha = 1;
			// on join table
			resetPlayer();
		}
	}

	public Vector2 myPosition {
		get {
			return transform.localPosition;
		}
	}

	/// <summary>
	/// The stake is stored after the update calls; callers read it back through playerStake.
	/// </summary>
	public void setPlayerStake(long stake, bool updateShade = false) {

		if (stake == 0) {
			updateStakeBounds();
		}
		updateCurrentStake(stake, true, updateShade);
		this._playerStake = stake;
	}

	private void updateStakeBounds() {
	}

	private void updateCurrentStake(long stake, bool isActualStake, bool updateShade) {
	}

	public void resetShadeStake() {
	}

	public void setPlayerShadeStake(long stake) {
	}

	public void setVisible(bool visible) {
		canvasGroup.alpha = visible ? 1 : 0;
		// Hiding also hides the travelling bet chip, so it cannot be left floating over an
		// invisible seat.
		if(!visible) dynamicBet.gameObject.SetActive(false);
	}

	public bool isHSArrowVisible() {
		return betArrow.gameObject.activeSelf;
	}

	/// <summary>
	/// Restores the arrow straight to its resting look (scale 1, alpha 0.75) without replaying the
	/// raise animation.
	/// </summary>
	public void showHSArrowOnResume() {
		betArrow.gameObject.SetActive (true);
		setArrowFinalState ();
	}

	/// <summary>
	/// Does nothing outside bets rummy. SetSiblingIndex(5) moves this seat to sibling slot 5,
	/// changing its draw order among its siblings. A positive stake shows the static bet, and the
	/// travelling chip starts from the static bet's spot. Zero or less hides the arrow and both
	/// bets.
	/// </summary>
	public void showHSChipStack(long chips, bool animate) {

		if (!RummyGameData.Instance.isBetsRummy()) {
			return;
		}
		setPlayerStake(chips, false);
		transform.SetSiblingIndex(5);

		if (chips > 0) {
			AudioPlayer.instance.playSound (AudioPlayer.instance.HS_RAISE);
			staticBet.gameObject.SetActive (true);
			staticBetAmount.setInitialValue(chips);
			dynamicBet.transform.localPosition = staticBet.transform.localPosition;
			if (animate) {
				betArrow.gameObject.SetActive (true);
				setArrowFinalState ();
				animateBetRaise ();
			} else {
				dynamicBet.gameObject.SetActive (false);
			}
		} else {
			betArrow.gameObject.SetActive (false);
			staticBet.gameObject.SetActive (false);
			dynamicBet.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// The arrow starts at scale 1.2, full alpha, with its frames cycling. The sequence waits 2 s,
	/// and a callback shows the travelling chip with the current stake. Subtracting myPosition
	/// gives the table chip spot relative to this seat for the local move. The move takes 1.2 s,
	/// and alpha drops to 0.2 in its last 0.12 s (1.2 − 1.08). At 3.2 s (2 + 1.2) the chip hides
	/// and the arrow eases back to scale 1 and alpha 0.75 over 0.3 s before setArrowFinalState.
	/// </summary>
	private void animateBetRaise() {

		GamePlayUtils.Instance.setAlpha(betArrow, 1);
		betArrow.transform.localScale = new Vector3(1.2f, 1.2f, 1);
		startUpArrowAnim ();

		Vector2 toPos = RummyGameData.Instance.BETS_RUMMY_CHIP_POS - myPosition;
		float delay = 2.0f;
		float speed = 1.2f;
		float fast = speed * 0.9f;

		betRaiseTween = DOTween.Sequence ();
		betRaiseTween.SetDelay(delay);
		betRaiseTween.InsertCallback (delay * 0.9f, () => {
			dynamicBet.gameObject.SetActive(true);
			dynamicBetCanvas.alpha = 1;
			dynamicBetAmount.setInitialValue(playerStake);
		});
		betRaiseTween.Append(dynamicBet.transform.DOLocalMove (toPos, speed, true));
		betRaiseTween.Join(DOTween.To(()=>dynamicBetCanvas.alpha , x=> dynamicBetCanvas.alpha=x, 0.2f, speed - fast).SetDelay(fast));
		betRaiseTween.InsertCallback (delay + speed, () => {
			dynamicBet.gameObject.SetActive(false);
			float endSpeed = 0.3f;
			Sequence endBetSeq = DOTween.Sequence();
			endBetSeq.Append(betArrow.transform.DOScale(new Vector3(1, 1, 1), endSpeed));
			endBetSeq.Join(DOTween.ToAlpha(() => betArrow.color, x => betArrow.color = x, 0.75f, endSpeed));
			endBetSeq.InsertCallback(endSpeed, () => {
				setArrowFinalState();
			});
		});
	}

	/// <summary>
	/// Float division truncated to long: a balance of 1000 gives 12.5, so 12. Throws if the seat is
	/// empty, because playerData is dereferenced.
	/// </summary>
	public long getMyMaxStake() {
		return (long)(playerData.balance / 80f);
	}

	public void showConstantHsChipStack(long chips) {
		setPlayerStake(chips, false);
		updateConstantHsChipStake();
	}

	/// <summary>
	/// Redraws the static bet from the stored stake only in bets rummy, with a seated player and a
	/// positive stake. Otherwise the bet visuals are left as they are.
	/// </summary>
	public void updateConstantHsChipStake() {
		if (!RummyGameData.Instance.isBetsRummy()) {
			return;
		}
		if (playerData != null && playerStake > 0) {
			updateCurrentStake(playerStake, true, false);
			staticBet.gameObject.SetActive (true);
			staticBetAmount.setInitialValue(playerStake);
		}
	}

	public void playerStakeRaiseAnim() {
		if (!RummyGameData.Instance.isBetsRummy()) {
			return;
		}
	}

	public void hideHSChipStakes() {
		// Killing the raise sequence drops its pending callbacks, which would otherwise reshow the
		// chip after this hides it.
		if(betRaiseTween != null)
			betRaiseTween.Kill();

		betArrow.gameObject.SetActive (false);
		staticBet.gameObject.SetActive (false);
		dynamicBet.gameObject.SetActive (false);
	}

	/// <summary>
	/// The first call sets the label outright, and later calls go through setTick. The new value is
	/// compared with the old balance before it overwrites it. playerData must be non-null or the
	/// last line throws.
	/// </summary>
	public void updatePlayerChipBalance(long playerChipBalance, bool isFirstCall = false) {
		if(isFirstCall) {
			playerChips.setInitialValue(playerChipBalance);
		}
		else {
			playerChips.setTick(playerChipBalance);
		}
		bool animateStake = playerChipBalance > playerBalance;
		if(animateStake) {
			updateStakeBounds();
		}
		playerData.balance = playerChipBalance;
	}

	/// <summary>
	/// Adds the delta to the stored balance and redraws it. A null seat is skipped, and any
	/// exception is written to warningLog instead of propagating.
	/// </summary>
	public void appendPlayerChipBalance(long addedBalance) {
		try {
			if (playerData != null) {
				this.playerData.balance = playerData.balance + addedBalance;
				updatePlayerChipBalance(playerData.balance, false);
			}
		} catch(Exception e) {
			CommonUtility.warningLog = CLASSNAME+" : appendPlayerChipBalance() : "+e.Message;
		}
	}

	public long playerBalance {
		get {
			long balance = 0;
			if(playerData != null) {
				balance = playerData.balance;
			}
			return balance;
		}
	}

	/// <summary>
	/// DOKill(false) stops the arrow's tweens where they are, without completing them.
	/// stopUpArrowAnim then returns it to frame 0.
	/// </summary>
	private void setArrowFinalState() {
		if (betArrow != null) {
			betArrow.DOKill (false);
			stopUpArrowAnim ();
			GamePlayUtils.Instance.setAlpha (betArrow, 0.75f);
			betArrow.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Seconds are saved as milliseconds, e.g. 30 becomes 30000. All turns are cleared before this
	/// seat is marked playing, so isMyTurn passed to the timer reflects the new turn.
	/// </summary>
	public void startPlayerTurnAnimation(int timeLeft, int totalTime) {
		RummyGameUtils.Instance.savePlayerTurnTimer(totalTime * 1000, timeLeft * 1000);

		RummyPlayerProfiles.Instance.clearAllPlayersTurn();
		RummyPlayerProfiles.Instance.playingPlayer = playerID;

		clearAnimations();
		turnTimer.animateTurn(timeLeft, totalTime, RummyPlayerProfiles.Instance.isMyTurn);
	}

	public void setMyScore(int score) {
		if(isMe) handScore.setTick(score);
	}

	//only for button name
	public void showPlayerInfo(string name) {
		// Any seat shown through here starts as an Observer until setPlayerAsPlayingPlayer
		// promotes it.
		clearAnimations();
		currentPlayerState = "Observer";

		//player path name
		if(name.Length > nameLength) {
			name = name.Substring(0, nameLength);
		}

		playername.text = name;

		if(isMe) {

			try{
				ImageDownloader.Instance.downloadMyFBProfilePic(profilePic);
			} catch(Exception e) {
				ParentController.showLog ("showPlayerInfo : ImageDownloader.Instance.downloadMyFBProfilePic : e.Message = "+e.Message);
			}
		} else {
			try{
				// The callback applies the sprite only if the URL still matches. A late image for
				// a former occupant is dropped instead of overwriting the new one.
				ImageDownloader.Instance.loadImage(profilePicURL, (sprite, picURL)=>{
					if(picURL.Equals(profilePicURL) && profilePic != null) {
						profilePic.sprite = sprite;
					}
				});
			} catch(Exception e) {
				ParentController.showLog ("showPlayerInfo : ImageDownloader.Instance.loadImage : e.Message = "+e.Message);
			}
		}

		// With the state now Observer, this removes any banner and grey overlay.
		resetPlayerProfile(true);
	}

	// show Played then drop
	public void playerDropped(int score, long chips, bool createChips) {
		// The turn animation is stopped early only when the local player drops on their own turn.
		if(RummyPlayerProfiles.Instance.isMyTurn && isMe) {
			clearAnimations();
		}
		setMyScore(score);
		showPlayerState(score, chips, RummyGameData.GameResultTypes.PLAYER_DROP, true, createChips, true);
		AudioPlayer.instance.playSound (AudioPlayer.instance.DROP);
	}

	/// <summary>
	/// Whether the seat is playing is checked before showPlayerBanner switches the state to a
	/// result. Chips are created only for a playing seat with a positive score. The banner is shown
	/// even when the score is zero or less.
	/// </summary>
	public void showPlayerState(int score, long chips, RummyGameData.GameResultTypes state, bool animate, bool createChips = false, bool saveData = false) {
		if (!isPlayingPlayer()) {
			createChips = false;
		}

		if (saveData) {
			RummyGameUtils.Instance.savePlayerState(playerID, score, chips, (int)state);
		}

		if(isMe) {
			clearAnimations();
		}
		showPlayerBanner(score, state, animate);
		if (score <= 0) return;

		if (createChips) {
			RummyTableChips.Instance.createChip(score, chips, this, true);
		}
	}

	#region CHAT
	public void showChatText(string message) {
		//if message is null or empty it will close chat
		if(message == null || message.Trim().Length == 0) {
			chatgrp.gameObject.SetActive(false);
		} else {
			// Cancelling the pending hide gives each new message a full 5 s on screen.
			CancelInvoke("hideChatText");
			chatgrp.gameObject.SetActive(true);
			chatText.text = message;
			Invoke ("hideChatText", 5f);
		}
	}

	private void hideChatText() {
		chatgrp.gameObject.SetActive(false);
	}
	#endregion CHAT

	#region NUJ SPEACH BUBBLE
	/// <summary>
	/// The text depends on whether the local player is the first declarer.
	/// </summary>
	public void showNUJSpeachBubble() {
		hideNUJSpeachBubble ();
		if (RummyGameUtils.Instance.iAmFirstDeclarer) {
			txtNujMessage.text = "This score should be always '0' for a Rummy hand";
		} else {
			txtNujMessage.text = "Group your cards such that your score is as low as possible";
		}
		nujSpeachBubble.gameObject.SetActive (true);
	}

	public void hideNUJSpeachBubble() {
		nujSpeachBubble.gameObject.SetActive (false);
	}
	#endregion NUJ SPEACH BUBBLE

	public void onPlayerKnockedOut(bool isAnimate) {
	}

	/// <summary>
	/// Chips fly to the dealer only for a playing seat, when asked, and with more than one playing
	/// player. Removal then waits for that animation's callback; otherwise it happens at once.
	/// </summary>
	public void clearPlayerData(bool animate, bool animateChips = false) {

		//for moveing chips upto dealer when table clear
		if (isPlayingPlayer() && animateChips && RummyPlayerProfiles.Instance.playingPlayers.Count>1) {
			RummyTableChips.Instance.moveMyChipsToDealer(this, ()=>{
				removePlayerCompletely(animate);
			});
		} else {
			removePlayerCompletely(animate);
		}
	}

	private void removePlayerCompletely(bool animate) {
		// The join or leave tween is killed without completing, so a half-finished join cannot
		// overwrite the leave.
		if(playerJoinLeaveAnimation != null) TweenExtensions.Kill(playerJoinLeaveAnimation, false);
		profilePicURL = string.Empty;
		profilePic.sprite = silhoutteMaleImage;

		playerData = null;
		// Shrinks to 0.2 over 0.5 s. resetPlayer then finds the seat empty, sets alpha 0 and
		// returns the scale to 1.
		if(animate) {
			float delay = 0.5f;
			playerJoinLeaveAnimation = DOTween.Sequence();
			playerJoinLeaveAnimation.Append (canvasGroup.transform.DOScale (new Vector3 (0.2f, 0.2f, 1), delay));
			playerJoinLeaveAnimation.Join (DOTween.To (() => canvasGroup.alpha, x => canvasGroup.alpha = x, 1, 0));
			playerJoinLeaveAnimation.OnComplete (()=> {
				resetPlayer ();
			});
		} else {
			resetPlayer();
		}
	}

	/// <summary>
	/// An empty seat is hidden and reset to "Seat\nOpen". A seated one has its playing state
	/// recomputed from the latest seat list. With clearDealer, the dealer icon and bets are also
	/// hidden and the stake returns to 0.
	/// </summary>
	public void resetPlayer(bool clearDealer = true) {
		clearAnimations();
		removeBanner ();
		clearChipReturnView();
		clearStakeView ();
		if (isSeatEmpty ()) {
			canvasGroup.alpha = 0;
			clearPlayerProfile();
		} else {
			setPlayerAsPlayingPlayer ();
		}

		transform.localScale = Vector3.one;
		if (clearDealer) {
			clearDealerIcon ();
			hideHSChipStakes ();
			_playerStake = 0;
		}
	}

	public void clearPlayerKnockedOutObjcts() {
		if (!RummyGameData.Instance.isKnockOutRummy()) return;
	}

	private void clearPlayerProfile() {
		// resetPlayerProfile(true) then takes its default branch and parks the banner.
		currentPlayerState = "Seat\nOpen";

		clearAnimations();
		resetPlayerProfile(true);
	}

	/// <summary>
	/// When animated, the icon starts at 5× scale and alpha 0. It reaches scale 1 and full alpha in
	/// 0.4 s, pops to 1.5 and returns in 0.1 s each, 0.6 s in total. The sound plays either way.
	/// </summary>
	public void showDealerIcon(bool animate) {
		dealerIcon.gameObject.SetActive(true);
		ParentController.showLog ("Showing Dealer Icon");
		if (animate) {
			dealerIcon.transform.localScale = new Vector3 (5, 5);
			GamePlayUtils.Instance.setAlpha (dealerIcon, 0);
			Sequence dealerIconSeq = DOTween.Sequence ();
			dealerIconSeq.Append (dealerIcon.transform.DOScale (Vector3.one, 0.4f));
			dealerIconSeq.Join (DOTween.ToAlpha (() => dealerIcon.color, x => dealerIcon.color = x, 1, 0.4f));
			dealerIconSeq.Append (dealerIcon.transform.DOScale (new Vector3 (1.5f, 1.5f, 1), 0.1f));
			dealerIconSeq.Append (dealerIcon.transform.DOScale (Vector3.one, 0.1f));
		} else {
			dealerIcon.transform.localScale = Vector3.one;
			GamePlayUtils.Instance.setAlpha (dealerIcon, 1);
		}
		AudioPlayer.instance.playSound (AudioPlayer.instance.DEALER_ICON);
	}

	public void clearDealerIcon() {
		dealerIcon.gameObject.SetActive(false);
		dynamicBet.gameObject.SetActive (false);

	}

	public bool isSeatEmpty() {
		return playerData == null;
	}

	private void showPlayerBanner(int myScore, RummyGameData.GameResultTypes state, bool animate) {
		// These are stored even when the guard below returns, so the latest requested result is
		// always recorded.
		bannerScore = myScore;
		bannerState = state;

		//do not show banner animation if already showing
		if (bannerGroup.transform.localPosition.y > -5) //balance little shifting
			return;

		//copy the state variables for animation completion handling
		score = myScore;
		// Setting "Playing Player" first makes the next resetPlayerProfile call take its default
		// branch, clearing the overlay and parking the banner instead of calling back into this
		// method. The switch then sets the result state. Other result types keep "Playing Player"
		// and leave the banner panels unchanged.
		currentPlayerState = "Playing Player";		//applied when state is playing

		resetPlayerProfile(true); //reset rays on the background color

		switch (state) {
		case RummyGameData.GameResultTypes.PLAYER_DROP :
			dropBanner.gameObject.SetActive(true);
			lostBanner.gameObject.SetActive(false);
			wonBanner.gameObject.SetActive(false);
			playerBannerText.color = Color.black;
			playerBannerText.text = "DROP "+score;
			currentPlayerState = "Dropped Player";
			greyoutPlayer(animate);
			break;
		case RummyGameData.GameResultTypes.LOST :
			lostBanner.gameObject.SetActive(true);
			dropBanner.gameObject.SetActive(false);
			wonBanner.gameObject.SetActive(false);
			currentPlayerState = "Lost Player";
			playerBannerText.color = Color.black;
			playerBannerText.text = "LOST "+score;
			// A loss is greyed out only when not everyone is declaring.
			if(!RummyGameData.Instance.everyOneDeclaring)
				greyoutPlayer(animate);
			break;
		case RummyGameData.GameResultTypes.WON :
			wonBanner.gameObject.SetActive(true);
			dropBanner.gameObject.SetActive(false);
			lostBanner.gameObject.SetActive(false);
			playerBannerText.color = Color.black;
			playerBannerText.text = "WON";
			currentPlayerState = "Won Player";
			break;
		}

		//Setting New Values , bugs were there in DoTween recycling
		if (animate) {
			// Starts at -40 and slides to 0 over 0.5 s, snapping to whole units.
			GamePlayUtils.Instance.setYPos(bannerGroup, BANNER_OUT_POS);
			bannerGroup.transform.DOLocalMoveY (0f, 0.5f, true);
		} else {
			GamePlayUtils.Instance.setYPos(bannerGroup, 0);
		}
	}

	/// <summary>
	/// The animated path fades the overlay to full over 0.5 s, then resetPlayerProfile(false) sets
	/// its alpha from the state: 1 for Dropped or Lost, 0 otherwise.
	/// </summary>
	private void greyoutPlayer(bool animate) {
		//colors on the right banner
		if (animate) {
			DOTween.ToAlpha (() => dropState.color, x => dropState.color = x, 1, 0.5f).OnComplete (()=>resetPlayerProfile(false));
		}
		else {
			resetPlayerProfile(false);
		}
	}

	/// <summary>
	/// With resetBanner, the banner is redrawn without animation. showPlayerBanner returns early if
	/// one is already up, so only a parked banner is re-placed.
	/// </summary>
	private void resetPlayerProfile(bool resetBanner) {
		GamePlayUtils.Instance.setAlpha(dropState, (currentPlayerState.Equals("Dropped Player") || currentPlayerState.Equals("Lost Player")) ? 1 : 0);
		if (resetBanner) {
			switch(currentPlayerState) {
			case "Dropped Player" :
				showPlayerBanner(score, RummyGameData.GameResultTypes.PLAYER_DROP, false);
				break;
			case "Lost Player" :
				showPlayerBanner(score, RummyGameData.GameResultTypes.LOST, false);
				break;
			case "Won Player" :
				showPlayerBanner(score, RummyGameData.GameResultTypes.WON, false);
				break;
			default :
				removeBanner();
				break;
			}
		}
	}

	public void removeBanner() {
		GamePlayUtils.Instance.setAlpha(dropState, 0);
		GamePlayUtils.Instance.setYPos(bannerGroup, BANNER_OUT_POS);
	}

	/// <summary>
	/// DOKill(true) completes the banner tweens, so a slide in progress jumps to its end. Failures
	/// are logged to warningLog instead of thrown.
	/// </summary>
	public void clearAnimations() {
		try{
			//Setting New Values , bugs were there in DoTween recycling
			bannerGroup.transform.DOKill(true);
			clearTurnAnimation();
			removeWinningAnim();
		}catch(Exception e) {
			CommonUtility.warningLog = CLASSNAME+" : clearAnimations() : "+e.Message;
		}
	}

	public void clearTurnAnimation() {
		// The alert sound is stopped only for the local player during their own turn.
		if(RummyPlayerProfiles.Instance.isMyTurn && isMe) {
			turnTimer.playAlertSound(false);
		}
		turnTimer.killAnim();
	}

	public void showChipReturnAnimation(long chips) {
	}

	private void clearChipReturnView() {
	}

	private void clearStakeView() {
	}

	/// <summary>
	/// A winner still counts as playing; dropped and lost seats do not.
	/// </summary>
	public bool isPlayingPlayer() {
		return currentPlayerState.Equals("Playing Player") || currentPlayerState.Equals("Won Player");
	}

	public void forceToPlayingPlayer() {
		currentPlayerState = "Playing Player";
	}

	//called once per round in GAME_START & JOIN_TABLE_SUCCESS
	public void setPlayerAsPlayingPlayer() {
		// Defaults to Observer and is promoted only if playerID appears in the latest PlayerSeq
		// message. With no such message the seat stays an Observer. In knockout rummy a promoted
		// seat returns to full alpha.
		currentPlayerState = "Observer";
		RummyMessage.PlayerSeq playerSeq = GameData.Instance.getSocketMessage<RummyMessage.PlayerSeq>();
		if(playerSeq!=null) {
			List<long> list = playerSeq.playerIdList;
			int size = list.Count;
			for(int i=0; i<size; i++) {
				if(playerID == list[i]) {
					currentPlayerState = "Playing Player";
					if (RummyGameData.Instance.isKnockOutRummy()) {
						canvasGroup.alpha = 1;
					}
					break;
				}
			}
		}
		resetPlayerProfile (false);
	}

	/// <summary>
	/// In knockout rummy observers are dimmed to 0.7 alpha.
	/// </summary>
	public void setPlayerAsObserver() {
		currentPlayerState = "Observer";
		if (RummyGameData.Instance.isKnockOutRummy()) {
			canvasGroup.alpha = 0.7f;
		}
	}

	public string playerName {
		get {
			string name = string.Empty;
			if(playerData != null) {
				name = playerData.loginID;
			}
			return name;
		}
	}

	public void resetRaiseBanner() {
	}

	public void removeWinningAnim(){
        // Cancelling stopParticle keeps a timer from an earlier win from ending a new one.
        CancelInvoke("stopParticle");
        rayeffect.gameObject.SetActive(false);
        starAnimation.gameObject.SetActive(false);
        particleAnimation.gameObject.SetActive(false);
	}

	public void showWinner(bool isRecon){
        clearAnimations();
        // On reconnect the WON banner is placed without animation, and the star and particle
        // effects are skipped.
        showPlayerState(0, 0, RummyGameData.GameResultTypes.WON, !isRecon, false, true);
        if (isRecon) {
			return;
		}
        startWinAnimation();
    }

    /// <summary>
    /// Each DOScale to 1 is used to chain the next step on completion: 0.8 s to playStars, 0.5 s to
    /// playParticles, then 1 s plus 2 s to stopParticle, about 4.3 s in all. The trigger and sound
    /// depend on isMe.
    /// </summary>
    private void startWinAnimation()
    {
        starAnimation.gameObject.SetActive(true);
        if (isMe)
        {
            AudioPlayer.instance.playSound(AudioPlayer.instance.GAME_WIN);
        }
        else
        {
            AudioPlayer.instance.playSound(AudioPlayer.instance.OPPONENT_WIN);
        }
        if (isMe)
        {
            starAnimation.SetTrigger("Mine");
        }
        else
        {
            starAnimation.SetTrigger("Opponent");
        }

        starAnimation.transform.DOScale(new Vector3(1f, 1f, 1f), 0.8f).SetEase(Ease.OutBack).OnComplete(playStars);
    }

    private void playStars()
    {
        starAnimation.gameObject.SetActive(true);
        starAnimation.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack).OnComplete(playParticles);
    }
	private void playParticles(){
		if(particleAnimation!=null){
            particleAnimation.gameObject.SetActive(true);
            particleAnimation.SetTrigger("startAnim");
        }

        starAnimation.transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutBack).OnComplete(delegate ()
        {
            Invoke("stopParticle", 2f);
        });
    }

	private void showRayEffect(bool value) {
		rayeffect.gameObject.SetActive(value);
		if(value){
			Color a = new Color();
			a.r=1;
			a.g=1;
			a.b=1;
			a.a=0.3f;

			Color b = new Color();
			b.r=1;
			b.g=1;
			b.b=1;
			b.a=0;

			rayeffect.rectTransform.localRotation = Quaternion.identity;
			rayeffect.color=new Color(1,1,1,0);
			Sequence effectSeq = DOTween.Sequence();
			effectSeq.Append(DOTween.To (() => rayeffect.color, x => rayeffect.color = x, a , 0.3f));
			effectSeq.Insert (0,rayeffect.transform.DOLocalRotate(new Vector3(0,0,-1440),4,RotateMode.LocalAxisAdd));
			effectSeq.Insert (0.4f, DOTween.To (() => rayeffect.color, x => rayeffect.color = x, b , 2f));
			effectSeq.OnComplete(()=>{
				rayeffect.gameObject.SetActive(false);
			});
		}
	}
	/// <summary>
	/// Sends the stop trigger before deactivating. removeWinningAnim then hides the stars, rays and
	/// particles.
	/// </summary>
	private void stopParticle(){
		if(particleAnimation!=null){
			particleAnimation.SetTrigger("stopAnim");
			particleAnimation.gameObject.SetActive(false);
		}
        removeWinningAnim();
    }

	/// <summary>
	/// Opens the stake info for this player and logs a click event with the stake as the third
	/// field.
	/// </summary>
	public void clickedOnStake() {
		RummyGameController.Instance.showPlayerExtreamStakeInfo (playerID, playerStake);

		TrackingData trfData = TrackingData.Instance;
		trfData.setSt1 ("BetRummy");
		trfData.setSt2 ("Click");
		trfData.setSt3 (_playerStake + string.Empty);
		trfData.setName ("BubbleStakeShow");
		trfData.setValue ("1" + string.Empty);
		TrackingUtility.getInstance ().trackAction (trfData);
	}

	private float setWinType(string text, bool show, float delay) {
		return 0;
	}

	#region printing extra win
	/// <summary>
	/// Defaults to 3000 until setTempWinChips replaces it. setWinChips adds it to the label's
	/// current count, e.g. 12000 shows as 15000.
	/// </summary>
	private long winTempChips = 3000;

	public void setWinChips() {	//adding temporary win chips before chips animation
		playerChips.setTick (playerChips.getCurrentChipCount() + winTempChips);
	}

	public void setTempWinChips(long winTempChips) {
		this.winTempChips = winTempChips;
	}
	#endregion printing extra win

	public void setPlayerName(string playerName){
		playername.text=playerName;
	}

	public string getPlayerState(){
		return currentPlayerState;
	}

	/// <summary>
	/// Logs the table and game ids joined by "_", the round count and the elapsed turn time.
	/// </summary>
	public void onScoreClick() {
		TrackingData data = TrackingData.Instance;
		data.setSt1 (GameData.Instance.currTableID+"_"+GameData.Instance.gameId);
		data.setSt2 (string.Empty + RummyGameUtils.Instance.roundCount);
		data.setName ("GameBtnHandScore");
		data.setValue (RummyGameUtils.Instance.getElapsedTurnTime () + string.Empty);
		TrackingUtility.getInstance ().trackAction (data);
	}

	/// <summary>
	/// Only the gold trophy plays a sound; stopDealsWinAnim hides both trophy animations.
	/// </summary>
	public void showGoldWinner(){
		Debug.Log("******************************************************* DR_WinnerWinAnim.SetActive(true) ********************************************************");
		DR_WinnerWinAnim.SetActive(true);
		AudioPlayer.instance.playSound (AudioPlayer.instance.GAME_TROPHY_WINNER);
	}

	public void showSilverWinner(){
		Debug.Log("******************************************************* DR_RunnerWinAnim.SetActive(true) ********************************************************");
		DR_RunnerWinAnim.SetActive(true);
	}

	public void stopDealsWinAnim(){
		DR_WinnerWinAnim.SetActive(false);
		DR_RunnerWinAnim.SetActive(false);
	}
}
