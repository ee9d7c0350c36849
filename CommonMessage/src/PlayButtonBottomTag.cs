/*
 * Tap handler for the strip under a play button. It routes by tagType, which PlayButton.setButton
 * assigns, either to the mega bonus tag's click or to the play button's own click; any other tag
 * type does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayButtonBottomTag : MonoBehaviour {

	public Text txtGameLeftNum;
	public Text txtGames;
	public Animator megaBonusAnimator;
	public Text gameTxt;
	public Text txtGamesLeftPlayXGames;
	public GameObject gamesLeftGO;
	public GameObject playXGamesGO;
	public PlayButton playButton;
	public MegaBonusTag megabonusTag;
	public BottomTagType tagType;

	public void OnBtnClicked()
	{
		switch (tagType)
		{
		case BottomTagType.MegaBonus:
			megabonusTag.onMegaBonusClick();
			break;
		case BottomTagType.NoLimit:
			playButton.onButtonClick();
			break;
		}
	}
}
