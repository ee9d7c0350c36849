/*
 * A popup confirming that chips were added. It shows an amount text and closes with a click sound
 * on OK. Each time it is enabled, it swaps every chip image to the current game's chip sprite, but
 * only when the current scene is one of the six listed lobby or game scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuccessfullChipsAddedPopUpIF : BasePopup
{
	public Text chipsAmount;
	public static SuccessfullChipsAddedPopUpIF instance;
	
	public Image[] chipArray;
	// Use this for initialization
	private void Awake()
	{
		// The most recently awakened instance is exposed statically.
		instance = this;
	}

	private void OnEnable()
	{
		base.OnEnable();
		setGameSpecificChip();

	}

	public void OnOkayClicked()
	{
		GamePlayUtils.playButtonClickSound();
		this.hidePopup();
	}
	
	public void setGameSpecificChip()
	{
		if(BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE 
		   || BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE 
		   || BaseController.Instance.currentSceneIndex == GameConstants.POKER_LOBBY_SCENE
		   || BaseController.Instance.currentSceneIndex == GameConstants.UTP_GAME_SCENE
		   || BaseController.Instance.currentSceneIndex == GameConstants.UR_GAME_SCENE 
		   || BaseController.Instance.currentSceneIndex == GameConstants.POKER_GAME_SCENE)
		{
			for(int i=0; i<chipArray.Length; i++)
			{	
				chipArray[i].sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
			}
		}
	}
}
