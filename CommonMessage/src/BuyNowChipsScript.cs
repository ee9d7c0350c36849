/*
 * Buy button that docks itself near the bottom of the screen, says coins for game id 0 and chips
 * otherwise, shows the current game's chip sprites, and opens the store when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonMessage;

public class BuyNowChipsScript : MonoBehaviour {

	public Image chips;
	public Animator saleAnim;
	public Text buyBtnText;
	public Image gameChipImg;
	public GameObject saleAnimObj;

	// Use this for initialization
	void Start () {
		RectTransform rectTransform = (RectTransform) transform;
		// Sets y to BOTTOM_END plus 47% of the button's own height, minus 4. For example, a
		// 100-unit-tall button with BOTTOM_END at -540 gets y = -540 + 47 - 4 = -497.
		transform.localPosition = new Vector2(0, GameData.BOTTOM_END + rectTransform.rect.height*0.47f - 4);
		if(GameData.Instance.gameId == 0){
			buyBtnText.text = "Buy Coins";
		}else{
			buyBtnText.text = "Buy Chips";
		}
		chips.sprite = UtilLayer.Instance.getChip (GameData.Instance.gameId);
		gameChipImg.sprite = UtilLayer.Instance.getChip (GameData.Instance.gameId);
		saleAnimObj.gameObject.SetActive(false);
		// The sale animation starts hidden. One second later, onAnimStart shows it if the lobby
		// response flags a sale in scene 3, or if the A/B feature response flags one in scenes 3,
		// 4, 6 or 8.
		this.Invoke("onAnimStart",1f);
	}

	private void onAnimStart() {
		UCMainLobbyResponse response = GameData.Instance.getSocketMessage<UCMainLobbyResponse>();
		if(response != null && response.saleAnimation && BaseController.Instance.currentSceneIndex == 3)	// check sale anim in case of only main lobby
		{
			saleAnimObj.gameObject.SetActive(true);
		}
		ABFeatures abFeaturesResponse = GameData.Instance.getSocketMessage<ABFeatures>();
		if(BaseController.Instance.currentSceneIndex == 3 || BaseController.Instance.currentSceneIndex == 4 
			|| BaseController.Instance.currentSceneIndex == 6 || BaseController.Instance.currentSceneIndex == 8)	// check sale anim in case gameId's case
		{
			if(abFeaturesResponse != null && abFeaturesResponse.saleAnimation)
			{
				saleAnimObj.gameObject.SetActive(true);
			}
		}
	}

	public void setGameChipImg() {
		chips.sprite = UtilLayer.Instance.getChip (GameData.Instance.gameId);
		gameChipImg.sprite = UtilLayer.Instance.getChip (GameData.Instance.gameId);
	}

	public void onButtonClick(){
		GamePlayUtils.playButtonClickSound();
		ParentController.Instance.showStorePopup(false,false);
	}
}
