/*
 * Popup explaining jackpot insurance at a Teenpatti table. Each time it opens, it reads the
 * table's jackpotWinningCardType and sets the third text line to the weakest losing hand that
 * still earns a jackpot share.
 */
using UnityEngine;
using UnityEngine.UI;

public class JackPotInsurancePopup : BasePopup
{
	[SerializeField] private Text line3;

	protected override void startPopupOpen ()
	{
		base.startPopupOpen ();

		// Runs after the base opening step, so the text is refreshed from the current table
		// message on every open.
		fixTypeData ();
	}


	public void fixTypeData()
	{
		TeenpattiMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo> ();

		// Types 1 to 6 step down from Trio to High Card; a missing table message or any other type
		// leaves line3 as it was.
		if (tableInfo != null) {
			if (tableInfo.jackpotWinningCardType == 1) {
				line3.text = "If you lose in Show/Sideshow with a Trio or better hand, you win a portion of the Jackpot";
			} else if (tableInfo.jackpotWinningCardType == 2) {
				line3.text = "If you lose in Show/Sideshow with a Pure Run or better hand, you win a portion of the Jackpot";
			} else if (tableInfo.jackpotWinningCardType == 3) {
				line3.text = "If you lose in Show/Sideshow with a Normal Run or better hand, you win a portion of the Jackpot";
			} else if (tableInfo.jackpotWinningCardType == 4) {
				line3.text = "If you lose in Show/Sideshow with a Color or better hand, you win a portion of the Jackpot";
			} else if (tableInfo.jackpotWinningCardType == 5) {
				line3.text = "If you lose in Show/Sideshow with a Pair or better hand, you win a portion of the Jackpot";
			} else if (tableInfo.jackpotWinningCardType == 6) {
				line3.text = "If you lose in Show/Sideshow with a High Card or better hand, you win a portion of the Jackpot";
			}
		}
	}

	public void OkbtnClicked()
	{
		GamePlayUtils.playButtonClickSound ();
		// Plays the click sound, then hides the popup.
		hidePopup ();
	}
}
