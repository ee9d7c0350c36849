/*
 * Shows the poker auto-refill checkbox, reading its ticked state from the local storage key
 * "pokerautorefill" each time it is enabled. The first time, it stores the key as 1 so the box
 * starts ticked. Clicks go to PokerGameController, and hideAutoRefillAnim slides the button
 * off-screen and deactivates it.
 */
using CommonLibrary;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AutoRefillButton : MonoBehaviour
{
	public GameObject autoRefillCheck;
	public GameObject autoRefillToolTip;
	/// <summary>
	/// Stays true unless a stored entry exists, so a first run shows the check ticked.
	/// </summary>
	private bool isAutoRefillOn = true;

	public static AutoRefillButton instance;

	void OnEnable ()
	{
		setButtonState ();
		instance = this;
	}

	void setButtonState ()
	{
		bool hasEntry = LocalStorageUtility.hasEntry ("pokerautorefill");
		if (hasEntry)
			isAutoRefillOn = LocalStorageUtility.getBooleanValue ("pokerautorefill");
		else
			LocalStorageUtility.storeLocally ("pokerautorefill", 1);

		autoRefillCheck.SetActive (isAutoRefillOn);
	}

	public void checkBoxClick ()
	{
		PokerGameController.Instance.ToggleAutoRefillButton ();
	}

	public void closeClick ()
	{
		PokerGameController.Instance.CloseToolTip ();
	}

	public void hideAutoRefillAnim ()
	{
		GetComponent<Button> ().enabled = false;
		Vector3 pos = gameObject.transform.position;
		// Shifts 650 world units right over 1.25 s. The Button is disabled first so it cannot be
		// clicked while sliding.
		pos.x += 650;
		var canvasGroup = gameObject.GetComponent<CanvasGroup> ();
		gameObject.transform.DOMove (pos, 1.25f)
			.SetEase (Ease.Linear)
			.OnStart (() => {
				autoRefillToolTip.SetActive (false);
			})
			.OnComplete (() => {
				gameObject.SetActive (false);
			});
	}

	public void OnAppResume ()
	{
		ParentController.showLog ("AutoRefill==>OnAppResume == " + LocalStorageUtility.getBooleanValue ("pokerautorefill_nuj"));
		// Visibility comes from "pokerautorefill_nuj", a different key from the one that drives
		// the check mark.
		gameObject.SetActive (LocalStorageUtility.getBooleanValue ("pokerautorefill_nuj"));
	}
}
