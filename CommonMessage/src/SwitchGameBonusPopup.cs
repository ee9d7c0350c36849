/*
 * A popup for switching games with two layouts: a bonus layout when the switch detail's reward is
 * positive, and a plain one otherwise. SetData picks the layout and popup size and fills the
 * target and limit texts. When targetGameLimit is not positive it hides the limit chips.
 * setGameSpecificChip then sets the icon, name image and chip sprites for the current game.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchGameBonusPopup : BasePopup
{
	public bool isBonusGiven = false;


	public GameObject withBonusGO, withoutBonusGO;
	public Image[] chipArray;

	public Image gameIconWithoutBonus, gameIconWithBonus;
	public Image gameNameWithoutBonus, gameNameWithBonus;
	public Sprite[] smallImage;
	public Sprite[] gameNameImage;
	public Text bonusChipAmountTxt;
	
	public Text gameTypeWithBonusTxt, gameTypeWithoutBonusTxt;
	public Text chipsAmountWithBonusTxt, chipsAmountWithoutBonusTxt;
	public Text gameTypeWithoutBoot;
	public void setGameSpecificChip()
	{
		if(isBonusGiven)
		{
			// gameId is a 1-based index here, so gameId 1 picks element 0. It must lie between 1
			// and the length of smallImage and gameNameImage.
			gameIconWithBonus.sprite = smallImage[GameData.Instance.gameId-1];
			gameNameWithBonus.sprite = gameNameImage[GameData.Instance.gameId-1];
			// SetNativeSize after the sprite swap resizes each image to its new sprite.
			gameNameWithBonus.SetNativeSize();
			gameIconWithBonus.SetNativeSize();
		}
		else
		{
			gameIconWithoutBonus.sprite = smallImage[GameData.Instance.gameId-1];
			gameNameWithoutBonus.sprite = gameNameImage[GameData.Instance.gameId-1];
			gameNameWithoutBonus.SetNativeSize();
			gameIconWithoutBonus.SetNativeSize();
		}
		
		for(int i=0; i<chipArray.Length; i++)
		{	
			chipArray[i].sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
		}
		
	}
	public void SetData(SwitchTableDetailCommon switchGameDetails)
	{
		long reward = switchGameDetails.reward;

		if (reward > 0)
		{
			isBonusGiven = true;

			this.withBonusGO.SetActive(true);
			this.withoutBonusGO.SetActive(false);
			// Rewards above 9999999 use the normalized short form; smaller ones use the full
			// localized number.
			bonusChipAmountTxt.text = reward > 9999999 ? 			ConversionUtility.getNormalizedNumber(reward, 2, 4) :
				ConversionUtility.getLocalizedNumber(reward);
			gameTypeWithBonusTxt.text = switchGameDetails.target;
			chipsAmountWithBonusTxt.text = "" + switchGameDetails.targetGameLimit;
			// The bonus layout is 840x550 and the plain layout 840x480.
			resizePopup = new Vector2(840, 550);
		}
		else
		{
			
			isBonusGiven = false;
			this.withBonusGO.SetActive(false);
			this.withoutBonusGO.SetActive(true);
			gameTypeWithoutBonusTxt.text = switchGameDetails.target;
			chipsAmountWithoutBonusTxt.text = "" + switchGameDetails.targetGameLimit;
			resizePopup = new Vector2(840, 480);
		}

		// Chip groups at indexes 0 and 2 are toggled, so chipArray needs at least three entries. A
		// limit of 0 or less moves the target name into gameTypeWithoutBoot.
		if (switchGameDetails.targetGameLimit > 0)
		{
			this.chipArray[0].transform.parent.gameObject.SetActive(true);
			this.chipArray[2].transform.parent.gameObject.SetActive(true);
			
			this.chipsAmountWithBonusTxt.gameObject.SetActive(true);
			this.chipsAmountWithoutBonusTxt.gameObject.SetActive(true);
			this.chipsAmountWithoutBonusTxt.transform.parent.gameObject.SetActive(true);
			gameTypeWithoutBoot.text = "";
		}
		else
		{
			this.chipArray[0].transform.parent.gameObject.SetActive(false);
			this.chipArray[2].transform.parent.gameObject.SetActive(false);
			
			this.chipsAmountWithBonusTxt.gameObject.SetActive(false);
			this.chipsAmountWithoutBonusTxt.gameObject.SetActive(false);
			this.chipsAmountWithoutBonusTxt.transform.parent.gameObject.SetActive(false);
			// The plain-layout type text is blanked only when there is no bonus; the bonus-layout
			// type text is blanked either way.
			if (!isBonusGiven)
			{
				gameTypeWithoutBonusTxt.text = "";
			}
			gameTypeWithoutBoot.text = switchGameDetails.target;
			gameTypeWithBonusTxt.text = "";
		}

		// Runs last because it reads the isBonusGiven flag set above.
		setGameSpecificChip();
	}
	
	public override void showPopup(float autoCloseInSeconds=0)
	{
		base.showPopup(autoCloseInSeconds);
	}


}
