/*
 * Lists deals-rummy table rows and the player's chip balance in a scroll view. setData first sets
 * the content panel's height to zero. It then asks getIndividualItem for each row, which reuses a
 * pooled row or clones the first one, and grows the panel by that row's height plus 12. Closing
 * the popup clears the tournament-open flag and, unless it was closed externally, logs a DRClose
 * event with the chip stack.
 */
using System.Collections.Generic;
using CommonMessage;
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;

public class DealsRummyPopup : BasePopup
{
	/// <summary>
	/// Overwritten on every setData call with the count of the response's list.
	/// </summary>
	private int totalItemsCount = 12;
	private TournamentResponse trResponse;

	[SerializeField] private Text playerBalance;
	/// <summary>
	/// Row pool: entry 0 is the serialized template row, and clones are appended after it and kept
	/// for reuse.
	/// </summary>
	private List<TournamentRow> itemList;
	[SerializeField] private TournamentRow tournamentRow;
	public GameObject itemPanel;
	public ScrollRect scrollRect;
	private bool isInitialized;
	
	private void initContent()
	{
		if (!isInitialized)
		{
			itemList = new List<TournamentRow>();
			itemList.Add(tournamentRow);
			isInitialized = true;
		}
	}

	public void setData(TournamentResponse response)
	{
		// Height must start at zero because each getIndividualItem call adds to it. For example,
		// three rows 100 tall end at 3 × (100 + 12) = 336.
		itemPanel.transform.GetComponent<RectTransform> ().sizeDelta = new Vector2 (itemPanel.transform.GetComponent<RectTransform> ().sizeDelta.x, 0f);
		this.trResponse = response;
		this.totalItemsCount = response.dealsRummyDetList.Count;
		initContent();
		int totalCount = totalItemsCount;
		// Rows beyond the new count are hidden after the shown rows are filled.
		for (int index = 0; index < totalCount; index++)
		{
			TournamentRow individualRow = getIndividualItem(index);
			individualRow.setData (response.dealsRummyDetList [index], index);
			individualRow.gameObject.SetActive (true);
		}
		for (int index = totalCount; index < itemList.Count; index++)
		{
			itemList [index].gameObject.SetActive (false);
		}
		scrollRect.verticalNormalizedPosition = 1f;
		AccountDetailResponse accountRsp = GameData.Instance.getSocketMessage<AccountDetailResponse>();
		if (accountRsp != null) {
			string chipStakeStr = string.Empty;
			// Balances below 10,000,000 show in localized form, larger ones in normalized form.
			int thresholdAmount = 10000000; 
			if (accountRsp.chipsStck < thresholdAmount) {
				chipStakeStr = ConversionUtility.getLocalizedNumber (accountRsp.chipsStck);
			} else {
				chipStakeStr = ConversionUtility.getNormalizedNumber (accountRsp.chipsStck, 2, 4);
			}
			playerBalance.text = chipStakeStr;
		}
	}
	
	
	/// <summary>
	/// Index 0 and any index already in the pool reuse that row, while a new index clones the
	/// template and appends it. Indices must therefore be requested in ascending order from 0 so
	/// that they stay aligned with the pool.
	/// </summary>
	private TournamentRow getIndividualItem(int index)
	{
		TournamentRow returnItem = null;
		if (index == 0)
		{
			returnItem = itemList[0];
		}
		else if (index < itemList.Count)
		{
			returnItem = itemList[index];
		}
		else if (itemList != null && itemList[0] != null && itemList[0].gameObject != null)
		{
			var clonedItem = itemList[0].gameObject;
			// The template is activated before cloning so that the clone starts active.
			clonedItem.SetActive(true);
			GameObject chatItem = Instantiate(clonedItem, transform.position, transform.rotation);
			chatItem.name = gameObject.name + (itemList.Count);
			chatItem.transform.parent = itemPanel.transform;
			chatItem.gameObject.transform.localScale = gameObject.transform.localScale;
			returnItem = chatItem.GetComponent<TournamentRow>();
			itemList.Add(returnItem);
		}
		itemPanel.transform.GetComponent<RectTransform> ().sizeDelta = new Vector2 (itemPanel.transform.GetComponent<RectTransform> ().sizeDelta.x, itemPanel.transform.GetComponent<RectTransform> ().sizeDelta.y + returnItem.transform.GetComponent<RectTransform> ().sizeDelta.y + 12f);
		return returnItem;
	}

	public override void hidePopup()
	{
		RummyGameData.Instance.isTrnPopupOpened = false;
		base.hidePopup ();
	}

	public void onInfoBtnClick()
	{	
		// This flag lets the help popup reopen the tournaments table when the help popup is
		// hidden.
		RummyGameData.Instance.isHelpOpenedFromTournament = true;
		GamePlayUtils.playButtonClickSound ();
		RummyLobbyController.Instance.showHelpPopup (0f);
	}

	protected override void popupClosed (BasePopup.CloseType closeType)
	{
		base.popupClosed (closeType);
		if (closeType != BasePopup.CloseType.External) {
			TrackingData dData = TrackingData.Instance;
			dData.setName("DRClose");
			AccountDetailResponse response = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
			dData.setValue(response != null ? response.chipsStck + string.Empty : "0");
			TrackingUtility.getInstance().trackAction(dData);

		}
	}
}
