/*
 * Draws one lobby play button from a PlayButtonData: background sprite, label, bonus and bottom
 * tags, a download marker and an optional stake selector with left and right arrows. setButton
 * must run before anything else, because buttonName, setStakesList and the arrow handlers all read
 * buttonData. The current stake is kept in local storage under buttonName + "lastPlayedAnte".
 * updateMinBuyIn writes that key, and the arrow handlers, checkArrows and canPlayNextStakeTable
 * read it back, only ever looking at stakes whose maxPlayer equals the stored "numberOfPlayers".
 * The arrow glows are endless DOTween loops that startGlow creates and killGlow stops.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CommonMessage;
using CommonLibrary;
using DG.Tweening;
using System.Collections;

public class PlayButton : MonoBehaviour
{
	[SerializeField]
	private Image buttonBG;
	[SerializeField]
	private Image newTag;
	[SerializeField]
	private Image superBonusTag;
	[SerializeField]
	private Text playNowText;
	[SerializeField]
	private Text bonusText;
	[SerializeField]
	private GameObject stakeBar;
	[SerializeField]
	private GameObject stakeBarBtns;
	[SerializeField]
	private Image stakeChipIcon;
	[SerializeField]
	private LabelTick stakeValue;
	[SerializeField]
	private Button leftArrow;
	[SerializeField]
	private Button rightArrow;
	[SerializeField]
	private Image leftArrowGlow;
	[SerializeField]
	private Image rightArrowGlow;
	[SerializeField]
	private GameObject raiseArrow;
	[SerializeField]
	private  Image _downloadImg;
	[SerializeField]
	private GameObject jackpotAnimGO;
	[SerializeField]
	private GameObject bottomTag;
	[SerializeField]
	private MegaBonusTag megaBonusTag;

	/// <summary>
	/// Endless yoyo tweens on the arrow glow images. startGlow will not start one while it is
	/// playing, and killGlow stops it.
	/// </summary>
	private Tween leftGlowTween;
	private Tween rightGlowTween;

	private PlayButtonData buttonData;
	public GameObject shineGameObj;
	[SerializeField]
	private PlayButtonBottomTag bottomTagScript;
	[SerializeField]
	private GameObject guaranteedBonusGO;

	/// <summary>
	/// Stops both glow loops and sets both glow images to alpha 0, so a hidden or pooled button
	/// keeps no tween running.
	/// </summary>
	private void OnDisable()
	{
		killGlow(true);
		killGlow(false);
	}

	public void setButton(PlayButtonData data)
	{
		showLog("setButton");
		buttonData = data;
		buttonBG.sprite = LobbySprites.Instance.getSprite(buttonData.buttonName);
		// Only the second part of a colon-split name is shown, e.g. "X:PLAY" shows "PLAY" and
		// "a:b:c" shows "b". The full name still drives the sprite, the switch below and the
		// storage key.
		if(buttonData.buttonName.Contains(":")){
			playNowText.text = buttonData.buttonName.Split(':')[1];
		}else{
			playNowText.text = buttonData.buttonName;
		}
		// In these four lobby scenes the label is emptied, so the sprite alone shows the button.
		if (BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE 
			|| BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE 
			|| BaseController.Instance.currentSceneIndex == GameConstants.POKER_LOBBY_SCENE 
			|| BaseController.Instance.currentSceneIndex == GameConstants.TWENTYNINE_LOBBY_SCENE )
		{
			playNowText.text = string.Empty;
		} 
		playNowText.fontSize = buttonData.fontSize;
		playNowText.color = buttonData.fontColor;

		ClaimNoLimitBonusResponse nlBonusResponse = GameData.Instance.getSocketMessage<ClaimNoLimitBonusResponse>();
		//check if superbonus is enabled
		if(nlBonusResponse != null){
			bool superBonusEnabled = nlBonusResponse.nolimitBonusEnabled;
			bool superBonusFlag = false;
			if (superBonusEnabled && buttonData.hasSuperBonus)
			{
				superBonusFlag = true;
				bonusText.text = buttonData.superBonusText;
			}
			superBonusTag.gameObject.SetActive(superBonusFlag);
		}
		ABFeatures _abFeatures = GameData.Instance.getSocketMessage<ABFeatures>();
		JackpotWinnerDetails _JackpotWinnerDetails = GameData.Instance.getSocketMessage<JackpotWinnerDetails>();
		// The jackpot animation starts hidden, and only the no-limit branch below turns it on.
		jackpotAnimGO.gameObject.SetActive(false);

		newTag.gameObject.SetActive(buttonData.isNew);
		// Hides the stake bar until the no-limit boot response has been consumed; setStakesList
		// shows it again. With no RummyLobbyController instance the bar is left as it was.
		if(RummyLobbyController.Instance != null && !RummyLobbyController.Instance.IsNlBootResponseConsumed)
		{
			stakeBar.SetActive(false);
			stakeBarBtns.SetActive(false);	
		}

		stakeChipIcon.sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
		raiseArrow.SetActive(buttonData.showRaiseArrow);
		// The mega bonus tag wins over the no-limit look. That branch only sets the bottom tag's
		// click type; it does not change whether the bottom tag is active.
		if (buttonData.showMegaBonusTag)
		{
			megaBonusTag.setMegaBonusData();
			superBonusTag.gameObject.SetActive(false);
			bottomTag.GetComponent<PlayButtonBottomTag>().tagType = BottomTagType.MegaBonus;
		}
		else
		if (_abFeatures != null && _abFeatures.nlButtonLook && buttonData.buttonName == "NO LIMIT" && nlBonusResponse != null)
		{
			jackpotAnimGO.SetActive(true);
			bottomTag.SetActive(true);
			bottomTag.GetComponent<PlayButtonBottomTag>().tagType = BottomTagType.NoLimit;
			superBonusTag.gameObject.SetActive(false);
			TrackingData data1 = TrackingData.Instance;
			// nlBonusResponse is null-checked in the condition above, so this branch only runs
			// once a ClaimNoLimitBonusResponse is stored.
			int gameCountLeft = nlBonusResponse.gcount;
			// A count of 0 shows the guaranteed badge. Otherwise the count is shown, with "Game"
			// for 1 and "Games" for any other number, and tracked as count/endGameCount, e.g.
			// gcount 3 with endGameCount 10 gives "3/10".
			if (gameCountLeft == 0)
			{
				bottomTagScript.gamesLeftGO.SetActive(false);
				bottomTagScript.playXGamesGO.SetActive(false);
				guaranteedBonusGO.SetActive(true);
				data1.setSt2("Guaranteed");
				
			}
			else
			{
				bottomTagScript.gamesLeftGO.SetActive(false);
				bottomTagScript.playXGamesGO.SetActive(true);
				guaranteedBonusGO.SetActive(false);
				bottomTagScript.txtGamesLeftPlayXGames.text = "" + nlBonusResponse.gcount;
				if (nlBonusResponse.gcount == 1)
				{
					bottomTagScript.gameTxt.text = "Game";
				}
				else
				{
					bottomTagScript.gameTxt.text = "Games";
				}
				data1.setSt2(nlBonusResponse.gcount+"/"+_abFeatures.endGameCount);
			}
			if(_JackpotWinnerDetails != null){
				data1.setSt3(_JackpotWinnerDetails.jackpotAmtWon.ToString());
			}
			data1.setName("NLNewLook");
			data1.setValue(string.Empty);
			// One "NLNewLook" tracking event is sent for each setButton call that takes this
			// branch.
			TrackingUtility.getInstance().trackAction(data1);

		}
		else
		{
			megaBonusTag.gameObject.SetActive(false);
			bottomTag.SetActive(false);
			bottomTagScript.playXGamesGO.SetActive(false);
			guaranteedBonusGO.SetActive(false);
		}
		// Only these three exact names can show the download marker; every other name hides it.
		switch(buttonData.buttonName)
		{
		case "TEEN PATTI":
			setDownloadStatus(GameLoaderConstants.GameAssetCategory.k_eTeenpattiAssets);
			break;
		case "POKER":
			setDownloadStatus(GameLoaderConstants.GameAssetCategory.k_ePokerAssets);
			break;
		case "RUMMY":
			setDownloadStatus(GameLoaderConstants.GameAssetCategory.k_eRummyAssets);
			break;
		default:
			_downloadImg.enabled = false;
			break;
		}
	}

	/// <summary>
	/// The marker is hidden first and shown again only when the stored download status for the
	/// category is DownloadAttempted.
	/// </summary>
	private void setDownloadStatus(GameLoaderConstants.GameAssetCategory category)
	{
		_downloadImg.enabled = false;
		if (GameLoader.Instance.getDownloadPrefsStatus(category) == GameLoaderConstants.DownloadPrefStatus.k_eDownloadAttempted)
		{
			_downloadImg.enabled = true;
		}
	}

	private void showLog(string msg)
	{
		// The prefix reads like "3:05:07:042 PM", with milliseconds after the seconds.
		ParentController.showLog(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : PlayButton : " + msg);
	}

	/// <summary>
	/// stakesList must not be null. A non-empty list shows the stake bar, displays and aligns the
	/// default stake, stores it as the last played ante, updates the arrows and tries to start the
	/// right glow. An empty list hides the bar.
	/// </summary>
	public void setStakesList(List<TemplateDetailResponse> stakesList, int defaultStake)
	{
		showLog("Nsks About to set playstakes to button name: " + buttonName);
		buttonData.playStakes = stakesList;
		buttonData.selectedStake = defaultStake;
		if (stakesList.Count > 0)
		{
			showLog("Nsks Greater: ");
			stakeBar.SetActive(true);
            stakeBarBtns.SetActive(true);
			stakeValue.setInitialValue(defaultStake);
			updateMinBuyIn(defaultStake);
			checkArrows();
			startGlow(true);
		}
		else
		{
			showLog("Nsks Less: ");
			stakeBar.SetActive(false);
			stakeBarBtns.SetActive(false);
		}
	}

	/// <summary>
	/// A chipStack of 0 or less falls back to the first stake's ante, so playStakes must not be
	/// empty then. For the chip and value layout, take value width 60 and chip width 40: padding is
	/// 6 and total width 106, so the chip goes to x = -33 and the text to x = -33 + 20 + 6 + 30 =
	/// 23. That centres the chip-plus-value group on the bar.
	/// </summary>
	private void updateMinBuyIn(int chipStack)
    {
		if (chipStack <= 0){
			chipStack = buttonData.playStakes[0].ante;
		}
		stakeValue.setInitialValue(chipStack);
    	//align the chip image
    	float valueWidth = stakeValue.text.preferredWidth;
    	float chipWidth = stakeChipIcon.rectTransform.rect.width;
    	float chipValuePadding = chipWidth * 0.15f;
    	float totalWidth = valueWidth + chipWidth + chipValuePadding;

    	Vector2 vec = stakeChipIcon.transform.localPosition;
    	vec.x = (chipWidth - totalWidth) * 0.5f;
    	stakeChipIcon.transform.localPosition = vec;

    	Vector2 vec1 = stakeValue.text.transform.localPosition;
    	vec1.x = vec.x + (chipWidth * 0.5f) + chipValuePadding + (valueWidth * 0.5f);
    	stakeValue.text.transform.localPosition = vec1;

		//store the last pressed state
		LocalStorageUtility.storeLocally(buttonName+"lastPlayedAnte", chipStack);
    }

	public string buttonName
	{
		get { return buttonData.buttonName; }
	}

	/// <summary>
	/// The lobby controller decides what the button name leads to.
	/// </summary>
	public void onButtonClick()
	{
        GamePlayUtils.playButtonClickSound();
        LobbyParentController.Instance.playNowButtonClicked(buttonData.buttonName);
	}

	public float width
	{
		get { return GetComponent<RectTransform> ().rect.width; }
	}

	/// <summary>
	/// Walks from the end of the list and picks the first stake, for the stored player count, whose
	/// ante is below the current one. With antes 10, 20, 50 and a current 50, it moves to 20. With
	/// none lower, nothing happens and no event is tracked.
	/// </summary>
	public void leftArrowClicked()
	{
        GamePlayUtils.playButtonClickSound();
        List<TemplateDetailResponse> playStakes = buttonData.playStakes;
		int maxPlayers = LocalStorageUtility.getIntValue("numberOfPlayers");
		long lastPlayedAnte = LocalStorageUtility.getIntValue(buttonName+"lastPlayedAnte");
		int count = playStakes.Count;
		showLog("nsks leftArrowClicked: " + count);
		for (int i = count - 1; i >= 0; i--)
		{
			TemplateDetailResponse buy = playStakes[i];
			if (buy.maxPlayer == maxPlayers)
			{
				if (buy.ante < lastPlayedAnte)
				{
					updateMinBuyIn(buy.ante);
					checkArrows();
					//Tracking
					TrackingData data1 = TrackingData.Instance;
					data1.setSt1("MultHS");
					data1.setName("TableDecrease");
					// The tracked value is the ante before the move, because lastPlayedAnte was
					// read before updateMinBuyIn stored the new one.
					data1.setValue(lastPlayedAnte + string.Empty);
					TrackingUtility.getInstance().trackAction(data1);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Mirror of leftArrowClicked: walks from the start and takes the first stake, for the player
	/// count, whose ante is above the current one. With antes 10, 20, 50 and a current 10, it moves
	/// to 20.
	/// </summary>
	public void rightArrowClicked()
	{
        GamePlayUtils.playButtonClickSound();
        List<TemplateDetailResponse> playStakes = buttonData.playStakes;
		int maxPlayers = LocalStorageUtility.getIntValue("numberOfPlayers");
		long lastPlayedAnte = LocalStorageUtility.getIntValue(buttonName+"lastPlayedAnte");
		int count = playStakes.Count;
		for (int i = 0; i < count; i++)
		{
			TemplateDetailResponse buy = playStakes[i];
			if (buy.maxPlayer == maxPlayers)
			{
				if (buy.ante > lastPlayedAnte)
				{
					updateMinBuyIn(buy.ante);
					checkArrows();
					//Tracking
					TrackingData data1 = TrackingData.Instance;
					data1.setSt1("MultHS");
					data1.setName("TableIncrease");
					data1.setValue(lastPlayedAnte + string.Empty);
					TrackingUtility.getInstance().trackAction(data1);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Both arrows start disabled. Each matching stake with a higher ante enables right and each
	/// with a lower ante enables left, while an equal ante enables neither. With antes 10, 20, 50,
	/// a current 20 enables both and a current 50 enables only left. The right glow is then stopped
	/// if the right arrow is off or the next table cannot be bought into.
	/// </summary>
	private void checkArrows()
	{

		List<TemplateDetailResponse> playStakes = buttonData.playStakes;
		int maxPlayers = LocalStorageUtility.getIntValue("numberOfPlayers");

		//disable both arrow initially
		enableArrow(false, leftArrow);
		enableArrow(false, rightArrow);
		int lastPlayedAnte = LocalStorageUtility.getIntValue(buttonName+"lastPlayedAnte");
		int count = playStakes.Count;
		for (int i = 0; i < count; i++)
		{
			TemplateDetailResponse playStake = playStakes[i];
			if (playStake.maxPlayer == maxPlayers)
			{
				if (lastPlayedAnte < playStake.ante)
				{
					//enable right arrow
					enableArrow(true, rightArrow);
				}
				else if (lastPlayedAnte > playStake.ante)
				{
					//enable left arrow
					enableArrow(true, leftArrow);
				}
			}
		}
		if (!rightArrow.interactable || !canPlayNextStakeTable())
		{
			killGlow(true);
		}
	}

	private void enableArrow(bool enable, Button arrow)
	{
		if (arrow != null)
		{
			arrow.interactable = enable;
		}
	}

	/// <summary>
	/// Looks for the first matching stake with an ante above the current one. If the loop ends
	/// without a match, playStake is left at the list's last element whatever its maxPlayer. An
	/// empty list returns false. Without an account message, available chips count as 0.
	/// </summary>
	private bool canPlayNextStakeTable()
	{
		List<TemplateDetailResponse> playStakes = buttonData.playStakes;
		int maxPlayers = LocalStorageUtility.getIntValue("numberOfPlayers");
		int lastPlayedAnte = LocalStorageUtility.getIntValue(buttonName + "lastPlayedAnte");
		int count = playStakes.Count;
		TemplateDetailResponse playStake = null;
		for (int i = 0; i < count; i++)
		{
			playStake = playStakes[i];
			if (playStake.maxPlayer == maxPlayers)
			{
				if (lastPlayedAnte < playStake.ante)
				{
					break;
				}
			}
		}

		if (playStake != null)
		{
			AccountDetailResponse response = GameData.Instance.getSocketMessage<AccountDetailResponse>();
			long availableChips = 0;
			if (response != null)
			{
				availableChips = response.chipsStck;
			}
			return availableChips >= playStake.minBuyin;
		}

		return false;
	}

	/// <summary>
	/// Returns at once if that side's glow is already playing, so no second loop is stacked. The
	/// affordability check always concerns the next higher stake, even when the left glow is
	/// requested.
	/// </summary>
	private void startGlow(bool isRightGlow)
	{
		Image glowImage = null;
		Button alphaControl = null;

		if (isRightGlow)
		{
			if (rightGlowTween != null)
			{
				if (rightGlowTween.IsPlaying())
				{
					return;
				}
			}
			alphaControl = rightArrow;
			glowImage = rightArrowGlow;
		}
		else
		{
			if (leftGlowTween != null)
			{
				if (leftGlowTween.IsPlaying())
				{
					return;
				}
			}
			alphaControl = leftArrow;
			glowImage = leftArrowGlow;
		}
		bool canPlayNextStakeTablev = canPlayNextStakeTable();
		if (alphaControl.interactable && canPlayNextStakeTablev)
		{
			GamePlayUtils.Instance.setAlpha(glowImage, 0.0f);
			Color startCol = new Color(1f, 1f, 1f, 1.0f);
			if (isRightGlow)
			{
				// Fades the glow from alpha 0 to opaque white over 0.5 s and back, forever, until
				// killGlow is called.
				rightGlowTween = DOTween.To(() => glowImage.color, x => glowImage.color = x, startCol, 0.5f).SetLoops(-1, LoopType.Yoyo);
			}
			else
			{
				leftGlowTween = DOTween.To(() => glowImage.color, x => glowImage.color = x, startCol, 0.5f).SetLoops(-1, LoopType.Yoyo);
			}
		}
		else
		{
			killGlow(isRightGlow);
		}
	}

	/// <summary>
	/// Sets the glow image to alpha 0 even when no tween was ever made, so the arrow is left dark
	/// either way.
	/// </summary>
	private void killGlow(bool isRightGlow)
	{
		Tween theTween = rightGlowTween;
		Image glowImage = rightArrowGlow;
		if (!isRightGlow)
		{
			theTween = leftGlowTween;
			glowImage = leftArrowGlow;
		}
		if (theTween != null)
		{
			theTween.Kill();
		}
		GamePlayUtils.Instance.setAlpha(glowImage, 0.0f);
	}

	/// <summary>
	/// PlayNowButtons activates a pooled button before calling setButton, so the 0.5 s wait in
	/// ChangeName lets buttonData be assigned before the GameObject is renamed.
	/// </summary>
	void OnEnable()
	{
		StartCoroutine(ChangeName());
	}

	public IEnumerator ChangeName()
	{
		yield return new WaitForSeconds(0.5f);
		gameObject.name = buttonData.buttonName;
	}

	/// <summary>
	/// Only the mega bonus tag reacts to how long the app was paused.
	/// </summary>
	public void onAppResume(long pauseTime)
	{
		megaBonusTag.onAppResume(pauseTime);
	}

	/// <summary>
	/// Mega bonus data is refreshed only when the tag is being shown.
	/// </summary>
	public void ShowMegaBonusTag(bool val)
	{
		megaBonusTag.gameObject.SetActive(val);
		if(val)
		{
			megaBonusTag.setMegaBonusData();
		}

	}
	public PlayButtonData getButtonData()
	{
		return buttonData;
	}
}
