/*
 * Fills one store product tile from a PaymentShopDetails message and starts the server purchase
 * flow when the tile is tapped. setData keeps the product id for the click handler. The click
 * waits until the end of the frame, then calls PaymentUtils with isDifferentGameBuy true, so the
 * game chosen in the store dropdown is kept.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class StoreItemScript : MonoBehaviour
{
	private int productId;
	public Text txtBuyBtnPrice;
	public Image imgExtraBg1;
	public Image imgExtraBg2;
	public Text txtPercent;
	public Text txtOfferType;
	public Text txtChipCount;
	public Image imgChip;
	public Image imgToken;
	public GameObject imgExtraParent;
	public GameObject imgOfferTypeParent;
	public GameObject chipsWithoutDiscount;
	public Text srikeText;

	private readonly string CLASSNAME = "StoreScript";

	public void OnItemClick ()
	{
		GamePlayUtils.playButtonClickSound ();
		StartCoroutine ("OnItemClicked");
	}

	IEnumerator OnItemClicked ()
	{
		yield return new WaitForEndOfFrame ();
		PaymentUtils.Instance.sendPaymentInitRequest (productId, true);
	}

	public void setData (CommonMessage.PaymentShopDetails psr)
	{
		imgToken.gameObject.SetActive (false);
		imgChip.sprite = UtilLayer.Instance.getChip (psr.gameId);
		imgChip.transform.localScale = new Vector3 (1.2f, 1.2f);
		productId = psr.productId;
		txtBuyBtnPrice.text = "" + ConversionUtility.getLocalizedNumber ((double)psr.price);
		// offerType 2 and 1 each choose a label; any other value hides the label.
		if (psr.offerType == 2) {
			txtOfferType.text = "Most \nPopular";
			imgOfferTypeParent.gameObject.SetActive (true);
		} else if (psr.offerType == 1) {
			txtOfferType.text = "Best \nOffer";
			imgOfferTypeParent.gameObject.SetActive (true);
		} else {
			imgOfferTypeParent.gameObject.SetActive (false);
		}

		int percent = psr.discount;
		txtPercent.text = percent + "%";
		// Only a zero discount hides the extra badge; every nonzero value, including one above 30,
		// shows it with the first background.
		if (percent == 0) {
			imgExtraParent.SetActive (false);
		} else if (percent > 30) {
			imgExtraParent.SetActive (true);
			imgExtraBg1.gameObject.SetActive (true);
		} else {
			imgExtraParent.SetActive (true);
			imgExtraBg1.gameObject.SetActive (true);
		}
		// Counts above 999,999,999 use the normalized form; smaller counts use the localized form.
		string chipCountStr = psr.chips > 999999999 ? ConversionUtility.getNormalizedNumber (psr.chips) : ConversionUtility.getLocalizedNumber ((double)psr.chips, true);
		txtChipCount.text = chipCountStr;
		gameObject.SetActive (true);
		if (chipsWithoutDiscount != null) {
			// offerPrice is truncated to a whole number; zero or less hides the struck-through
			// count.
			long offerPrice = (long)psr.offerPrice;
			if (offerPrice > 0) {
				chipsWithoutDiscount.SetActive (true);
				string offerPriceStr = offerPrice > 999999999 ? ConversionUtility.getNormalizedNumber (offerPrice) : ConversionUtility.getLocalizedNumber ((double)offerPrice, true);
				srikeText.text = offerPriceStr;
			} else {
				chipsWithoutDiscount.SetActive (false);
			}
		}
	}

	void showLog (string msg)
	{
		ParentController.showLog (System.DateTime.Now.ToString ("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
	}
}
