/*
 * Popup view for a targeted deal offer. It holds the images TargetDealScript fills in. For each
 * image it keeps the last name and sprite, so an unchanged image is not downloaded again. Its buy
 * button hands off to TargetDealScript.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TargetDealPopupScript : BasePopup {

	public Image chiponBuy;
	public Image chip;
	public Text percenttext;
	public Image header;
	public Image specialImg;
	public Sprite headerSprite;
	public String headerstring;
	public String toplinestring;
	public Sprite toplineSprite;
	public String specialImgstring;
	public Sprite specialImgSprite;
	public Image topline;
	public Image tag_;
    public TimeTicker popuptime;

	public Text totalchipstext;
	public Text amounttext;
	public TargetDealScript targetDealScript;
	
	protected override void setPopupView()
		{
		// The chip sprite is set to match the current game before the base view setup runs.
		this.chip.sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
		base.setPopupView();

	}
	public void buybtnClick()
	{
		GamePlayUtils.playButtonClickSound();
		targetDealScript.buyButtonClick();
    }


    /// <summary>
    /// Snapshots the three images' current sprites as the cache that TargetDealScript checks
    /// against the stored names.
    /// </summary>
    public void initializeTargetedDealAssets()
    {
        headerSprite = header.sprite;
        toplineSprite = topline.sprite;
        specialImgSprite = specialImg.sprite;

    }
}
