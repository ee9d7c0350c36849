using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Deals rummy result for a player who did not win: shows the final rank. Like
/// DealsRummyTournamentResultPopup, closing it clears RummyGameData.isDRResultPopupOpened.
/// </summary>
public class DealsRummyTournamentLostPopup : BasePopup
{
	[SerializeField]
	private Text rankTxt ;

	public void setData(int rank)
	{
		rankTxt.text = rank + string.Empty;
	}

	public void onOkayBtnClick()
	{
		GamePlayUtils.playButtonClickSound();
		hidePopup();
	}

	public override void hidePopup()
	{
		RummyGameData.Instance.isDRResultPopupOpened = false;
		base.hidePopup();
	}
}
