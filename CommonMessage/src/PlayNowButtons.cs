/*
 * Builds the lobby's row of play buttons from PlayButtonData, reusing pooled PlayButton instances.
 * setButtons deactivates the whole pool and then takes inactive buttons, instantiating the prefab
 * when none are free, activating and filling each one. Fewer than four buttons are spread evenly
 * with scrolling off; four or more get fixed spacing inside a scroll view. Stake lists reach a
 * button later by name through addMultipleStakes, a looping DOTween sequence runs the sheen, and
 * the static Instance points at the most recently awakened component.
 */
using System;
using System.Collections.Generic;
using CommonLibrary;
using CommonMessage;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PlayNowButtons : MonoBehaviour
{
	[SerializeField]
	private ScrollRect scrollRect;
	[SerializeField]
	private GameObject scrollContent;
	[SerializeField]
	private HorizontalLayoutGroup horizontalLayout;


	private GameObject prefabResource;
	private static PlayNowButtons instance;
	private int countVal;
	private List<PlayButton> buttonPool = new List<PlayButton>();
	private float sheenTime = 0.5f;
	private Sequence sheenSeq;


	private void Awake()
	{
		instance = this;
	}

	public static PlayNowButtons Instance
	{
		get { return instance; }
	}

	private void OnDestroy()
	{
		if (instance == this) instance = null;
	}

	private void Start()
	{
		Vector2 vec = new Vector2();
		vec.x = GameData.TOTAL_SCREEN_WIDTH;
		vec.y = 400;
		GetComponent<RectTransform>().sizeDelta = vec;
	}

	public void setButtons(List<PlayButtonData> playNowButtons)
	{
		clearButtons();
		int count = playNowButtons.Count;
		if (count > 0)
		{
			if (count < 4)
			{
				// Gives equal gaps between buttons and at both edges. With screen width 1280,
				// button width 300 and 3 buttons: (1280 - 900) / 4 = 95. The getPlayButton call
				// here does not activate its button, so the loop below reuses it.
				float spacing = (GameData.TOTAL_SCREEN_WIDTH - (getPlayButton().width * count)) / (count + 1);
				horizontalLayout.spacing = spacing;
				scrollRect.enabled = false;
			} else {
				horizontalLayout.spacing = 90f;
				RectTransform rect = horizontalLayout.transform as RectTransform;
				// The layout rectangle is set to one button's width.
				rect.sizeDelta = new Vector2(getPlayButton().width, rect.sizeDelta.y);
				scrollRect.enabled = true;
				scrollRect.horizontalNormalizedPosition = 0;
			}

			for (int i = 0; i < count; i++)
			{
				PlayButton playBtn = getPlayButton();
				playBtn.gameObject.SetActive(true);
				playBtn.setButton(playNowButtons[i]);
			}
		}
		// Runs whenever the pool is non-empty, even if this call added no buttons.
		playSheen();
	}

	private void showLog(string msg)
	{
		ParentController.showLog("Nsks : PlayNowButtons : " + msg);
	}

	public void addMultipleStakes(string buttonName, List<TemplateDetailResponse> stakesList, int defaultStake)
	{
		showLog("nsks addMultipleStakes: " + buttonName);
		for (int i = 0; i < buttonPool.Count; i++)
		{
			// Only an active button whose name matches exactly is updated; inactive pooled buttons
			// still hold old data. The search stops at the first match.
			if (buttonPool[i].gameObject.activeSelf && buttonName.Equals(buttonPool[i].buttonName))
			{
				showLog("nsks addMultipleStakes  buttonPool: " + buttonPool[i].buttonName);
				buttonPool[i].setStakesList(stakesList, defaultStake);
				break;
			}
		}
	}

	public List<PlayButton> getButtons()
	{
		return buttonPool;
	}

	private void clearButtons()
	{
		for (int i = 0; i < buttonPool.Count; i++)
		{
			buttonPool[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns the first inactive pooled button without activating it, so calling it twice with no
	/// activation in between returns the same button. New instances are parented under
	/// scrollContent, deactivated and added to the pool.
	/// </summary>
	private PlayButton getPlayButton()
	{
		for (int i = 0; i < buttonPool.Count; i++)
		{
			if (!buttonPool[i].gameObject.activeSelf)
			{
				return buttonPool[i];
			}
		}

		if (prefabResource == null)
		{
			// The prefab is loaded once and cached for later instantiations.
			prefabResource = GameLoader.Instance.GetLoadedGameObject("Prefabs/Common/Lobby/PlayButton");
		}

		GameObject playBtn = Instantiate(prefabResource);
		PlayButton playbtnscript = playBtn.GetComponent<PlayButton>();
		playbtnscript.transform.SetParent(scrollContent.transform, false);
		playbtnscript.gameObject.SetActive(false);

		buttonPool.Add(playbtnscript);
		return playbtnscript;
	}

	/// <summary>
	/// Kills any earlier sequence first. The move tween is always built on buttonPool[0]'s shine,
	/// because the index is 0 when Append runs. The callback then activates the shine of the
	/// indexed button and advances the index, wrapping to 0 at the pool size, which counts inactive
	/// buttons too. The sequence yoyos forever.
	/// </summary>
	void playSheen()
	{
		if (buttonPool.Count == 0)
		{
			return;
		}
		if (sheenSeq != null)
		{
			sheenSeq.Kill();
		}
		var seq = DOTween.Sequence();
		sheenSeq = seq;
		int buttonAnim = 0;
		seq.Append(buttonPool[buttonAnim].shineGameObj.transform.DOLocalMove(new Vector3(1f, 1f, 1f), sheenTime));
		seq.AppendCallback(() =>
		{
			buttonPool[buttonAnim].shineGameObj.gameObject.SetActive(true);
			buttonAnim++;
			if(buttonAnim == buttonPool.Count)
			{
				buttonAnim = 0;
			}
		});
		seq.SetLoops(-1, LoopType.Yoyo);
	}

	/// <summary>
	/// Hides the shine on every pooled button; the sheen sequence itself is not killed.
	/// </summary>
	private void killSheen()
	{
		for (int i = 0; i < buttonPool.Count; i++)
		{
			PlayButton playBtn = buttonPool[i];
			playBtn.shineGameObj.SetActive(false);
		}

	}

	/// <summary>
	/// Only active buttons get the pause time, since inactive pooled ones are not on screen.
	/// </summary>
	public void onAppResume(long pauseTime)
	{
		for (int i = 0; i < buttonPool.Count; i++)
		{
			if (buttonPool[i].gameObject.activeSelf)
			{
				buttonPool[i].onAppResume(pauseTime);
			}
		}
	}
}
