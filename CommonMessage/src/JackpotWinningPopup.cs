/*
 * Popup that shows a formatted jackpot amount and hands off to JackpotScript's insurance popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class JackpotWinningPopup : BasePopup
{
	public Text valueText;
	JackpotScript jackpotScript;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Needs setJackpotScript first; it hides this popup before opening the insurance one.
	/// </summary>
	public void knowmoreClicked ()
	{
		AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK);
		//insurance popup
		hidePopup();
		jackpotScript.openInsurancePopup();
	}

	public void setJackpotScript (JackpotScript jackpotScript)
	{
		this.jackpotScript = jackpotScript;
	}

	public void setWinAmount (long winamount)
	{
		string amountText = string.Empty + winamount;
		// More than 8 digits, such as 123456789, is normalized, and up to 8 digits is localized.
		if (amountText.Length > 8) {
			amountText = ConversionUtility.getNormalizedNumber (winamount, 2, 4);
		} else {
			amountText = ConversionUtility.getLocalizedNumber (winamount);
		}
		valueText.text = amountText;
	}

	public void cancelClicked ()
	{
		gameObject.SetActive (false);
		AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_COLLECTION);
}
}
