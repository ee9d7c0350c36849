/*
 * A popup confirming a switch bonus. setData formats the reward and picks a header from the
 * current game id, falling back to plain "Bonus" for other ids, then sets chip sprites for that
 * game. Closing it logs SwitchBonusCollected with the current template id and chip stack.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonMessage;

public class SwitchGameGotBonusPopup : BasePopup
{
    public Image[] chipArray;

    public Text chipAmount;

    public void setGameSpecificChip()
    {
        for (int i = 0; i < chipArray.Length; i++)
        {
            chipArray[i].sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
        }
    }

    public void setData(long reward, string popupTxt)
    {
        // Rewards above 9999999 use the short normalized form.
        chipAmount.text = reward > 9999999 ? 			ConversionUtility.getNormalizedNumber(reward, 2, 4) :
			ConversionUtility.getLocalizedNumber(reward);

        string _headerText = "Bonus";

        if (GameData.Instance.gameId == GameConstants.UTP_GAME_ID)
        {
            _headerText = "Teenpatti Bonus";
        }
        else if (GameData.Instance.gameId == GameConstants.POKER_GAME_ID)
        {
            _headerText = "Poker Bonus";
        }
        else if (GameData.Instance.gameId == GameConstants.UR_GAME_ID)
        {
            _headerText = "Rummy Bonus";
        }

        this.setHeaderText = _headerText;

        setGameSpecificChip();
    }
	
	protected override void popupClosed(CloseType closeType)
	{
		// Base close handling runs before the event is logged.
		base.popupClosed(closeType);
		
		TrackingData data = TrackingData.Instance;
		data.setSt1("SwitchPopUp");
		data.setSt2(""+GameData.Instance.currTemplateID);
		data.setSt3(""+GamePlayUtils.Instance.getTrackGameID());
		data.setName("SwitchBonusCollected");
		
		AccountDetailResponse accountMsg = GameData.Instance.getSocketMessage<AccountDetailResponse>();
		if (accountMsg != null)
		{
			data.setValue(""+accountMsg.chipsStck);
		}
		TrackingUtility.getInstance().trackAction(data);	
	}
}
