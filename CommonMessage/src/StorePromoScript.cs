/*
 * Fills a promotional store popup by downloading two images whose URLs come from the message's
 * header and message fields, and sizes each image to its sprite when it arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class StorePromoScript : BasePopup
{
	public Image headerImg;
	public Image contentImg;

	public void setPromoData (CommonMessage.PromotionalStoreMessage psr)
	{
		addHeader (psr);
		addContent (psr);
	}

	private void addHeader (CommonMessage.PromotionalStoreMessage psr)
	{
		// Example: header "summer" loads STOREPROMO_IMAGE_URL + "summer_nur_en.png".
		string headerUrl = GamePlayConstants.STOREPROMO_IMAGE_URL + psr.header + "_nur_en.png";
		ImageDownloader.Instance.loadImage (headerUrl, delegate(Sprite sprite, string picURL) {
			headerImg.sprite = sprite;
			headerImg.SetNativeSize();
		}, string.Empty);
	}

	private void addContent (CommonMessage.PromotionalStoreMessage psr)
	{
		string headerUrl = GamePlayConstants.STOREPROMO_IMAGE_URL + psr.message + "_nur_en.png";
		ImageDownloader.Instance.loadImage (headerUrl, delegate(Sprite sprite, string picURL) {
			contentImg.sprite = sprite;
			contentImg.SetNativeSize();
		}, string.Empty);
	}
}
