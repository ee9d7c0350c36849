/*
 * Confirmation popup for spending force tokens on a side show: it displays the required count, and
 * Yes starts ActionCards' force side show before hiding.
 */
using CommonLibrary;
using TeenpattiMessage;
using UnityEngine;
using UnityEngine.UI;

public class ForceCardUseConfirmPopup : BasePopup
{
	[SerializeField]
	private Text count;
	public GameObject yesButton;
	public GameObject noButton;

	public void setData(int requiredForceTokens, long availableForceTokens)
	{
		count.text = "" + requiredForceTokens;
	}

	public void closePopup()
	{
		// Deactivates the object directly rather than through hidePopup.
		gameObject.SetActive(false);
	}

	public void yesClicked()
	{
		AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK, 0);
		ActionCards.Instance.doForceSideShow();
		hidePopup();
	}

	public void noCLicked()
	{
		AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK, 0); 
		hidePopup();
	}
}
