/*
 * Fills the not-enough-chips popup from the player's chip stack and the required buy-in, and sends
 * the player on to the store.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughChipsPopup : BasePopup
{	
	[SerializeField]
	private LabelTick minimumNeededLabel;
	[SerializeField]
	private LabelTick youHaveLabel;

	[SerializeField]
	private Image minimumNeededChip;
	[SerializeField]
	private Image youHaveChip;
	[SerializeField]
	private Text notEnoughText;

	[SerializeField]
	private GameObject parentObj;


	/// <summary>
	/// The comparison panel, with both amounts and the current game's chip icon, appears only when
	/// minBuyIn is positive and above the stack. Otherwise, including zero or negative minBuyIn,
	/// only the plain text shows. The account response is used directly, so it must already be
	/// stored in GameData.
	/// </summary>
	public void setData(int minBuyIn)
	{
		CommonMessage.AccountDetailResponse accountRes = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse> ();
		if (minBuyIn > 0 && minBuyIn > accountRes.chipsStck)
		{
			parentObj.SetActive (true);
			notEnoughText.gameObject.SetActive (false);
			youHaveLabel.setInitialValue (accountRes.chipsStck);
			minimumNeededLabel.setInitialValue (minBuyIn);
			youHaveChip.sprite = UtilLayer.Instance.getChip (GameData.Instance.gameId);
			minimumNeededChip.sprite = UtilLayer.Instance.getChip (GameData.Instance.gameId);
		}
		else
		{
			ShowNotEnoughText ();
		}
    }

	public void showStore()
	{
        GamePlayUtils.playButtonClickSound ();
        ParentController.Instance.showStorePopup (false,true);
		gameObject.SetActive (false);
	}

	void ShowNotEnoughText()
	{
		parentObj.SetActive (false);
		notEnoughText.gameObject.SetActive (true);
	}

}
