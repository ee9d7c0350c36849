/*
 * Bonus popup exposed through a static instance. On each enable it runs the base popup setup and
 * then, only in scenes 4, 6 and 8, gives every chip image the current game's chip sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusPopUpIFScript : BasePopup {

	public static  BonusPopUpIFScript instance;
	public Text chipsAmount;
	public Image[] chipArray;
	void Awake(){
		instance = this;
	}

	void OnEnable() {
		base.OnEnable();
		setGameSpecificChip();
	}

	public void setGameSpecificChip() {
		if (BaseController.Instance.currentSceneIndex == 4 || BaseController.Instance.currentSceneIndex == 6
				|| BaseController.Instance.currentSceneIndex == 8) {
			for (int i = 0; i < chipArray.Length; i++) {
				chipArray[i].sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
			}
		}
	}
}
