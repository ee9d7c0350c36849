/*
 * Shows the deal counter and the per-point stake for deals rummy. setData fills both labels, then
 * either pops the two views in from the centre and slides them to the left edge, or snaps them
 * there through setFinalPosition. In both cases the component and both views end up active.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using RummyMessage;

public class DealsRummy : MonoBehaviour
{
	[SerializeField] private Text txtDealNum;
	[SerializeField] private Text txtStakeValue;
	public GameObject dealsView;
	public GameObject stakeView;

	/// <summary>
	/// Does nothing outside deals rummy. For example, chipsPerPoint 500 uses the localized form and
	/// shows as that number followed by "/pt", while any value above 1000 uses the normalized form.
	/// </summary>
	public void setData(DealInfo dealsInfo, bool isAnimate)
	{
		if(!RummyGameData.Instance.isDealsRummy())
		{ return; }
		txtDealNum.text = "Deal " + dealsInfo.currentDeal + "/" + dealsInfo.totalDeals;
		long stakeValue = dealsInfo.chipsPerPoint;
		string stakeFacesStr = string.Empty;
		if (stakeValue <= 1000)
		{
			stakeFacesStr = ConversionUtility.getLocalizedNumber (stakeValue);
		} else
		{
			stakeFacesStr = ConversionUtility.getNormalizedNumber (stakeValue, 4, 2);
		}
		txtStakeValue.text = stakeFacesStr + "/pt";

		if(isAnimate)
		{
			// The stake view pops in only on the first deal; later animated calls leave it where
			// it already sits and replay only the deals view.
			if(dealsInfo.currentDeal == 1)
			{
				stakeView.transform.localPosition = new Vector3(0,stakeView.transform.localPosition.y,0);
				stakeView.transform.localScale = new Vector3(0, 0, 1);
				// Scales from 0 to 1 over 0.4 seconds after a 1-second delay, and the OnComplete
				// callback then starts the slide to LEFT_END + 80.
				stakeView.transform.DOScale(new Vector3(1, 1, 1), 0.4f).SetDelay(1f).OnComplete(moveStakeToLeft);
			}
			dealsView.transform.localPosition = new Vector3(0, dealsView.transform.localPosition.y, 0);
			dealsView.transform.localScale = new Vector3(0, 0, 1);
			dealsView.transform.DOScale(new Vector3(1, 1, 1), 0.4f).SetDelay(1f).OnComplete(moveDealsToLeft);
		}else
		{
			setFinalPosition ();
		}
		gameObject.SetActive (true);
		dealsView.SetActive (true);
		stakeView.SetActive (true);
	}

	private void moveDealsToLeft()
	{
		dealsView.transform.DOLocalMoveX(GameData.LEFT_END + 80, 1f).SetDelay(1f);
	}

	private void moveStakeToLeft()
	{
		stakeView.transform.DOLocalMoveX(GameData.LEFT_END + 80, 1f).SetDelay(1f);
	}

	public void setFinalPosition()
	{
		dealsView.transform.localPosition = new Vector3(GameData.LEFT_END + 80, dealsView.transform.localPosition.y, 0);
		stakeView.transform.localPosition = new Vector3(GameData.LEFT_END + 80, stakeView.transform.localPosition.y, 0);
		stakeView.transform.localScale = new Vector3(1, 1, 1);
		dealsView.transform.localScale = new Vector3(1, 1, 1);
	}

}
