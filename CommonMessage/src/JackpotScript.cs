/*
 * Drives the table's jackpot UI: an animated running total, a timed winner banner with a
 * downloaded avatar, a help hint and a winnings popup. Broadcasts enter through
 * showBroadCastMessage, which formats the name and amount, picks an avatar URL and calls
 * showJackpotWinner. After setJackPotSplit is called, showWintextAnimation flies the split toward
 * the total, adds it to the total and then opens the hint. The hint and the win text share one
 * counter, persisted under a single local storage key.
 */
using System.Collections;
using CommonLibrary;
using DG.Tweening;
using System;
using System.Collections.Generic;
using TeenpattiMessage;
using UnityEngine;
using UnityEngine.UI;

public class JackpotScript : MonoBehaviour
{

	public LabelTick totalJackpot;
	public GameObject totalJackpotParent;
	public Text Jackpottext1;
	public Text Jackpottext2;
	public Image jackpotwinnerimage;
	public Image jackpotwinnerparent;
	public Sprite defaultpic;
	public Image coinImg;
	public JackpotHint jackpotHint;
	public GameObject winningtextGroup;
	public Text winningtext;
	public tablepotscript tablepotscript;
	readonly string CLASSNAME = "JackpotScript";
	/// <summary>
	/// The hint and the win text show while the stored counter is at most 3, so a stored 4 or more
	/// suppresses both.
	/// </summary>
	public static readonly int COUNTALLOWED = 3;
	Tween closewinnerTween;
	GameObject insurancePopup;
	private Tween hinttween;
	private long jackPotSplit;

	// Use this for initialization
	void Start ()
	{
		initTotalJackpot ();
		initJackpotWinner ();
	}

	void initJackpotWinner ()
	{
		Jackpottext1.text = string.Empty;
		Jackpottext2.text = string.Empty;
		jackpotwinnerimage.enabled = false;
	}

	void initTotalJackpot ()
	{
		totalJackpot.setThresholdValue (999999999);
	}

	// Update is called once per frame
	void Update ()
	{

	}

	public Vector3 jackpotTotalPosition ()
	{
		Vector3 vec = totalJackpotParent.transform.position;

		return vec;
	}

	/// <summary>
	/// On the first show the label jumps straight to value with setInitialValue, and while it is
	/// already visible it ticks to value instead. When show is false, value is ignored.
	/// </summary>
	public void showTotalJackpot (long value, bool show)
	{
		if (show == true) {
			if (totalJackpotParent.activeSelf == false) {
				totalJackpotParent.SetActive (true);
				totalJackpot.setInitialValue (value, true);
			} else {
				totalJackpot.setTick (value, true);
			}
		} else {
			totalJackpotParent.SetActive (show);
		}
	}

	public void showJackpotWinner (bool show, string name, string url, string winamount)
	{
		// Cuts the URL at the access_token parameter so the token added by getURL stays out of the
		// log, while the full url is still used for the download.
		string logUrl = url;
		if (logUrl != null && logUrl.Contains ("&access_token=")) {
			logUrl = logUrl.Substring (0, logUrl.IndexOf ("&access_token="));
		}
		showLog ("JPPPPPP showJackpotWinner : show = " + show + " : name = " + name + " : url = " + logUrl + " : winamount = " + winamount);
		if (show == true) {
			if (closewinnerTween != null) {
				closewinnerTween.Kill ();
			}
			jackpotwinnerparent.gameObject.SetActive (true);
			setWinnerImage (jackpotwinnerimage, url);
			Jackpottext1.text = name + " has won Jackpot";
			Jackpottext2.text = winamount;
			// Moving to the current x changes nothing on screen, so the tween acts as a 5-second
			// timer whose completion hides the banner; it is killed above when a newer winner
			// arrives.
			closewinnerTween = jackpotwinnerparent.transform.DOLocalMoveX (jackpotwinnerparent.transform.localPosition.x, 5.0f).OnComplete (() => {
				jackpotwinnerparent.gameObject.SetActive (false);
			});
		} else {
			jackpotwinnerparent.gameObject.SetActive (show);
		}
	}

	public void openInsurancePopup() {
		GamePlayUtils.playButtonClickSound ();
		JackPotInsurancePopup insurancePopup =  PrefabInstantiator.Instance.getLoadedPrefab<JackPotInsurancePopup>(PopupLayer.Instance.layer1);
		insurancePopup.showPopup (0f);
	}

	//this is used to set winner picture
	public void setWinnerImage (Image view, string url)
	{
		StartCoroutine (pictureDownload (view, url));
	}

	/// <summary>
	/// With a non-empty url it waits for the download and builds a sprite covering the whole
	/// texture with a bottom-left pivot. A download error or a null or empty url uses defaultpic
	/// instead, and the image is enabled in every case.
	/// </summary>
	IEnumerator pictureDownload (Image view, string url)
	{
		if (url != null && url.Length > 0) {
			WWW www = new WWW (url);
			yield return www;
			if (string.IsNullOrEmpty (www.error)) {
				byte[] imageBytes = www.bytes;
				Texture2D tex = www.texture;
				Sprite tempsprite = Sprite.Create (tex, new Rect (0, 0, tex.width, tex.height), new Vector2 (0, 0));
				view.sprite = tempsprite;

			} else {
				view.sprite = defaultpic;
			}
		} else {
			view.sprite = defaultpic;
		}

		view.enabled = true;

	}

	public void handleHintCloseTime ()
	{
		if (jackpotHint.hintparent.gameObject.activeSelf) {
			hinttween = jackpotHint.hintparent.transform.DOLocalMoveX (jackpotHint.hintparent.transform.localPosition.x, 5.0f).OnComplete (() => {
				killHint ();
			});
		}
	}

	/// <summary>
	/// When the don't-show tick is on it stores COUNTALLOWED + 1 (4), which silences the hint at
	/// once. Otherwise it adds 1, so starting from 0 the hint can close at counts 0, 1, 2 and 3
	/// before it is suppressed. Tracking gets st3 "1" when the tick was on and "3" otherwise.
	/// </summary>
	void killHint ()
	{
		int value = getHintValue();
		jackpotHint.hintparent.gameObject.SetActive (false);
		bool autoClosePopUp = false;
		if (jackpotHint.tick.gameObject.activeSelf) {
			storeHintValue (COUNTALLOWED + 1);
		}  else {
			autoClosePopUp = true;
			storeHintValue (value + 1);
		}
		doTrack ("ClosedAboutPopup", autoClosePopUp);
	}
	/// <summary>
	/// Kills any pending timer so an earlier close cannot hit a new showing. It then pops the hint
	/// in from zero scale over 0.2s and arms a 15-second close; the counter itself only changes in
	/// killHint.
	/// </summary>
	public void showHint (bool show)
	{
		if (hinttween != null) {
			hinttween.Kill ();
		}
		if (show == true) {
			int value = getHintValue();
			if ( COUNTALLOWED <  value) {
				return;
			}
			jackpotHint.hintparent.transform.localScale = new Vector3 (0.0f, 0.0f, 1.0f);
			jackpotHint.hintparent.transform.DOScale (new Vector3 (1.0f, 1.0f, 1.0f), 0.2f);

			hinttween = jackpotHint.hintparent.transform.DOLocalMoveX (jackpotHint.hintparent.transform.localPosition.x, 15.0f).OnComplete (() => {
				killHint ();
			});
			jackpotHint.hintparent.gameObject.SetActive (show);

			doTrack ("SawJackpotHelp");
		} else {
			jackpotHint.hintparent.gameObject.SetActive (show);
		}
	}

	/// <summary>
	/// st1 is built as "&lt;tableID&gt;_&lt;game number&gt;" from the current TableInfo, and st3
	/// carries the close mode only for ClosedAboutPopup.
	/// </summary>
	void doTrack (string trackingName, bool isAutoClose = false)
	{
		string value = string.Empty;
		if (trackingName == "ClosedAboutPopup") {
			value = isAutoClose ? "3" : "1";
		}

		TrackingData td = TrackingData.Instance;
		long tableId = GameData.Instance.getSocketMessage<TableInfo> ().tableID;
		td.setSt1 (string.Concat (tableId, "_", GameParentController.Instance.getGameNumber ()));
		td.setSt2 (string.Empty);
		td.setSt3 (value);
		td.setName (trackingName);
		td.setValue (string.Empty);
		TrackingUtility.getInstance ().trackAction (td);
	}

	public void dontshowclicked ()
	{
		if (!jackpotHint.tick.gameObject.activeSelf) {
			jackpotHint.tick.gameObject.SetActive (true);
		} else {
			jackpotHint.tick.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Returns 0 when the key has never been stored, so a fresh install starts with the hint
	/// enabled.
	/// </summary>
	public int getHintValue ()
	{
		bool hasEntry = LocalStorageUtility.hasEntry ("jackpothintpref3");
		if (hasEntry) {
			return LocalStorageUtility.getIntValue ("jackpothintpref3");
		}
		return 0;
	}

	public void storeHintValue (int value)
	{
		LocalStorageUtility.storeLocally ("jackpothintpref3", value);
	}

	/// <summary>
	/// setJackpotScript must run before showPopup so the popup's know-more button can reach
	/// openInsurancePopup; the popup is shown for 15 seconds.
	/// </summary>
	public void showJackpotWinnerPopup (long winneramount)
	{
		JackpotWinningPopup bp = PrefabInstantiator.Instance.getLoadedPrefab<JackpotWinningPopup> (PopupLayer.Instance.layer1);
		bp.setJackpotScript (this);
		bp.setWinAmount (winneramount);
		bp.showPopup (15);
		doTrack ("SawAboutPopup");
	}

	/// <summary>
	/// Does nothing when there is no TableInfo, when the jackpot is disabled, or while the hint is
	/// visible. It expects paramsList[0] to be the name and paramsList[1] an amount that long.Parse
	/// accepts; an optional paramsList[2] is an avatar id.
	/// </summary>
	public void showBroadCastMessage (List<string> paramsList, string msg, CommonMessage.JackpotBroadcastCriteria jackPotBroadCast) {
		showLog ("JPPPPPP showBroadCastMessage : paramsList = " + paramsList + " : msg = " + msg + " : jackPotBroadCast = " + jackPotBroadCast);
		TableInfo tableInfo = GameData.Instance.getSocketMessage<TableInfo> ();
		if (tableInfo == null || !tableInfo.jackpotEnabled) {
			return;
		}
		if (jackpotHint.hintparent.gameObject.activeSelf) {
			return;
		}
		string msgTemp = msg;
		string playerNameTemp = string.Empty;
		// Names longer than 6 characters keep their first 6 plus "..", so a 9-letter name shows 6
		// letters and two dots.
		if (paramsList [0].Length > 6) {
			playerNameTemp = paramsList [0].Substring (0, 6) + "..";
		} else {
			playerNameTemp = paramsList [0];
		}
		string winAmount = paramsList [1];
		long winAmountLongValue = long.Parse (winAmount);

		string winAmountTemp = string.Empty + winAmountLongValue;
		// Chosen by digit count: 12345 goes to getNormalizedNumber, 1234 to getLocalizedNumber,
		// and 999 stays plain. showWintextAnimation uses the same thresholds.
		if (winAmount.Length > 4) {
			winAmountTemp = ConversionUtility.getNormalizedNumber (winAmountLongValue, 2, 4);
		} else if (winAmount.Length > 3) {
			winAmountTemp = ConversionUtility.getLocalizedNumber (winAmountLongValue);
		}

		string playerImageUrlTemp = playerImagUrl (jackPotBroadCast.fbUid, jackPotBroadCast.playerImageUrl, paramsList);
		
		showJackpotWinner (true, playerNameTemp, playerImageUrlTemp, winAmountTemp);
	}

	/// <summary>
	/// Sources in priority order: an avatar id in paramsList[2] unless it is "na" in any case; then
	/// a 70-pixel Facebook picture, with the token if one exists, when fbUID is positive; then the
	/// bot image unless it is null, empty or exactly "na". Otherwise the result is empty, which
	/// pictureDownload turns into defaultpic.
	/// </summary>
	private string playerImagUrl (long fbUID, string botImageUrl, List<string> paramsList) {
		string playerImageUrlTemp = string.Empty;
		if (paramsList.Count > 2 && paramsList [2] != null && !string.Equals (paramsList [2], "na", StringComparison.OrdinalIgnoreCase)) {
			playerImageUrlTemp = "https://assets.cardgame.example/images/avatar/" + paramsList [2] + ".png";
		} else if (fbUID > 0) {
			playerImageUrlTemp = getURL (fbUID);
		} else if (botImageUrl == null || botImageUrl.Length == 0 || botImageUrl.Equals ("na")) {
			playerImageUrlTemp = string.Empty;
		} else {
			playerImageUrlTemp = getBotURL (botImageUrl);
		}

		return playerImageUrlTemp;
	}

	private string getURL (long fbUID)
	{
		int size = 70;
		if (Facebook.Unity.AccessToken.CurrentAccessToken != null) {
			return "https://graph.facebook.com/" + fbUID + "/picture?height=" + size + "&width=" + size + "&access_token=" +
			Facebook.Unity.AccessToken.CurrentAccessToken.TokenString;
		} else {
			return "https://graph.facebook.com/" + fbUID + "/picture?height=" + size + "&width=" + size;
		}
	}

	private string getBotURL (string imageUrl)
	{
		return "https://assets.cardgame.example/player/bot/" + imageUrl + ".jpg";
	}

	public long getJackPotSplit ()
	{
		return jackPotSplit;
	}

	public void setJackPotSplit (long jackPotSplit)
	{
		this.jackPotSplit = jackPotSplit;
	}

	/// <summary>
	/// Gated by the same counter as showHint. Once placed near the pot, the group moves to
	/// (-200,-80) over 1.5s. At 2.0s it moves to (-200,-40) while fading out over 0.5s; the start
	/// of that move adds the split to the total, and the end of the fade opens the hint.
	/// </summary>
	public void showWintextAnimation ()
	{
		int value = getHintValue();
		if ( COUNTALLOWED <  value) {
			return;
		}

		long totalValue = getJackPotSplit ();
		string totalValueTemp = string.Empty + totalValue;

		if (totalValueTemp.Length > 4) {
			totalValueTemp = ConversionUtility.getNormalizedNumber (totalValue, 2, 4);
		} else if (totalValueTemp.Length > 3) {
			totalValueTemp = ConversionUtility.getLocalizedNumber (totalValue);
		}

		winningtext.text = totalValueTemp;

		showWinningText (true);

		// 2.5 s
		Vector3 moveTo = new Vector3 (-200, -80, 0);
		Vector3 originalPosition = new Vector3 (-200, -40, 0);
		// Zeroed first so that the pot point, converted into this group's space, can serve as its
		// localPosition, provided the group has no rotation or scale of its own.
		winningtextGroup.transform.localPosition = new Vector3 (0, 0, 0);
		Vector3 winningTextTemp = winningtextGroup.transform.InverseTransformPoint (tablepotscript.transform.position);

		winningTextTemp.x = winningTextTemp.x - 10.0f;
		winningTextTemp.y = winningTextTemp.y - 97.0f;
		winningtextGroup.transform.localPosition = winningTextTemp;
		// Reset to 1 because the previous run ended fully transparent.
		CanvasGroup winningtextCanvasGroup = winningtextGroup.GetComponent<CanvasGroup> ();
		winningtextCanvasGroup.alpha = 1.0f;
		Sequence seq = DOTween.Sequence ();
		seq.Append (winningtextGroup.transform.DOLocalMove (moveTo, 1.5f));

		seq.Insert (2.0f, winningtextGroup.transform.DOLocalMove (originalPosition, 0.5f).OnStart (setWinChips));
		seq.Insert (2.0f, DOTween.To (() => winningtextCanvasGroup.alpha, x => winningtextCanvasGroup.alpha = x, 0.0f, 0.5f).OnComplete (() => {
			showHint (true);
		}).SetEase (Ease.Linear));
	}

	public void setWinChips ()
	{
		showTotalJackpot ((totalJackpot.getCurrentChipCount () + getJackPotSplit ()), true);
	}

	public void showWinningText (bool value)
	{
		winningtextGroup.gameObject.SetActive (value);
	}

	void showLog (string msg)
	{
		ParentController.showLog (DateTime.Now.ToString ("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
	}
}
