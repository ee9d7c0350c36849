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
	
	/// <summary>
	/// In scene indexes 4 to 9 the chip sprites match the current game; in other scenes they are
	/// left unchanged.
	/// </summary>
	public void setGameSpecificChip()
	{
		if(BaseController.Instance.currentSceneIndex == 4 
		   || BaseController.Instance.currentSceneIndex == 6 
		   || BaseController.Instance.currentSceneIndex == 8
		   || BaseController.Instance.currentSceneIndex == 5
		   || BaseController.Instance.currentSceneIndex == 7 
		   || BaseController.Instance.currentSceneIndex == 9)
		{
			for(int i=0; i<chipArray.Length; i++)
			{	
				chipArray[i].sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
			}
		}
	}
}
