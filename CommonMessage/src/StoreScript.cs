/*
 * Builds and shows the shop popup from a PaymentShopResponse. setData stores the response and
 * clears the promo tag. initContent then picks one template item and makes it the only entry of
 * itemList. getIndividualItem reuses or clones that template once per shop detail. After filling
 * the items it may fade them in, passes the response to purchasing, logs a load event and
 * schedules a scroll back to the top. setPromoData is a separate path that shows a promo tag,
 * whose label depends on a graphic id, and loads a promo image in a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommonMessage;
using DG.Tweening;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class StoreScript : BasePopup, TimeTicker.MyTimerCallback
{
	//====================================declarations=====================================
	private CommonMessage.PaymentShopResponse psr;
	[SerializeField] private StoreItemScript storeItemScript;
	public GameObject itemPanel;
	public ScrollRect   scrollRect;
	public GameObject storePromTag;
	
	public TimeTicker storeTimer;
	public Text storeTxt;
	public Text titleTxt;
	public Image storeTxtImg;
	public Text endsIn;

	public CanvasGroup canvasGroup;

	public Image backgroundImage;
	public Sprite[] backGroundSprites;

	private List<StoreItemScript> itemList = new List<StoreItemScript>();
	/// <summary>
	/// setData overwrites this with the number of shop details, so the inspector value only matters
	/// before the first setData call.
	/// </summary>
	public int totalItemsCount = 12;
	Tween t;
	readonly string CLASSNAME = "StoreScript";
	//====================================declarations=====================================



	public StoreItemScript[] storeItems;
	/// <summary>
	/// Destroys every cloned item, which is every entry past index 0. Index 0 is skipped because it
	/// is a reused storeItems template. The list is then emptied and reseeded, so index 0 is the
	/// template that getIndividualItem clones from.
	/// </summary>
	void initContent()
	{
		//reset the list
		while (itemList.Count > 1)
		{
			Destroy(itemList[1].gameObject);
			itemList.RemoveAt(1);
		}
		itemList.Clear();
		//=== reset done ====
		
		int storeIndex = 0;
		if (GameData.Instance.isNewStoreSkin)
		{
			// With the new skin the popup background is turned off and the second template
			// (storeIndex 1) is used, so storeItems needs at least two entries in that case.
			isShowPopupBG = false;
			storeIndex = 1;
            
			TrackingData data = TrackingData.Instance;
			data.setName("NewStoreEnabled");
			TrackingUtility.getInstance().trackAction(data);
		}
		
		// Every template is hidden first, so only the one picked below stays visible.
		for (int n = 0; n < storeItems.Length; n++)
		{
			storeItems[n].gameObject.SetActive(false);
		}
		
		storeItemScript = storeItems[storeIndex];
		storeItemScript.gameObject.SetActive(true);
		
		itemList.Add(storeItemScript);
	}


	public void setData(CommonMessage.PaymentShopResponse psr)
	{
		this.psr = psr;
		// The loop below takes its count from this value. With an empty shopDetails only the
		// template remains, active but given no data.
		totalItemsCount = psr.shopDetails.Count;
		
		resetData();
		
		initContent();
		titleTxt.gameObject.SetActive(true);
		StoreDropdown.instance.showDropDown(false);
		// Example: with 5 details and a freshly seeded itemList, index 0 reuses the template and
		// indexes 1 to 4 each clone it, leaving itemList with 5 entries.
		for (int n = 0; n < totalItemsCount; n++)
		{
			StoreItemScript item = getIndividualItem(n);
			item.setData(psr.shopDetails[n]);
			item.gameObject.SetActive(true);
		}
		
		fadeInItems();
		PaymentUtils.Instance.initializeStorePurchasing(psr);
		SendStoreCloseTracking("StoreLoad");

		// Deferred by 0.1 seconds through Invoke; makeScroll then puts the scroll view at the top.
		Invoke("makeScroll",0.1f);
	}

	private void fadeInItems()
	{
		// The fade only runs when the store preference flag is set; otherwise alpha is left as it
		// was.
		if (!GameData.Instance.isStorePrefChanged)
		{
			return;
		}
		
		canvasGroup.alpha = 0;
		// Killing the previous tween stops two tweens from writing alpha at once when setData is
		// called again during a fade.
		if (t != null)
		{
			t.Kill();
		}
		
		// Tweens the group alpha from 0 to 1 over 1.5 seconds.
		t = DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 1, 1.5f);
	}


	public override void onAppResume()
	{
		base.onAppResume();
		// Forces full alpha on resume so a fade that was cut short does not leave the items partly
		// transparent.
		canvasGroup.alpha = 1;
	}


	public void setPromoData(CommonMessage.PromotionalStoreMessage psr)
	{
		storePromTag.gameObject.SetActive(true);
		int graphicsID = psr.graphicId;
		showLog("setPromoData : graphicsID = "+graphicsID);
		// graphicId picks the promo label. 0 hides endsIn, the text and the timer. 3 starts a
		// countdown with this popup as callback. 2 and 1 read duration as milliseconds and show
		// hours or days. Hours is the hour part, not the total: 90000000 ms (25 h) shows as "1
		// hours". Any other id leaves the labels unchanged.
		if (graphicsID == 0) {//nothing
			endsIn.gameObject.SetActive(false);
			storeTxt.gameObject.SetActive(false);
			storeTimer.gameObject.SetActive(false);
		} else if (graphicsID == 3) { //timer
			storeTimer.setTime(psr.duration);
			storeTimer.setMyTimerCallback(this);
			storeTimer.start();
			storeTxt.gameObject.SetActive(false);
		} else if (graphicsID == 2) {//hours
			var timeSpan = TimeSpan.FromMilliseconds(psr.duration);
			storeTxt.text = timeSpan.Hours+" hours";
			storeTimer.gameObject.SetActive(false);
		} else if (graphicsID == 1) { //days
			var timeSpan = TimeSpan.FromMilliseconds(psr.duration);
			storeTxt.text = timeSpan.Days+" Day";
			storeTimer.gameObject.SetActive(false);
		}
		
		// The URL is the promo base URL plus the message's rightessage value and a fixed suffix.
		// loadImage ignores an empty URL and only assigns the sprite when the download reports no
		// error.
		string url = GamePlayConstants.STOREPROMO_IMAGE_URL+psr.rightessage+"_nur_en.png";
		StartCoroutine(loadImage(url, storeTxtImg));
	}



	//gets the instance of itemNumber, eg: sale100
	private StoreItemScript getIndividualItem(int index)
	{
		StoreItemScript retVal = null;
		// Index 0 is the template itself, and an index already in itemList is reused. A larger
		// index clones the template under itemPanel and appends it, so indexes must be asked for
		// in ascending order, as setData does.
		if (index == 0)
		{
			retVal = itemList[0]; 
		}
		else if (index < itemList.Count)
		{
			retVal = itemList[index];
		}
		else if ((itemList != null) && (itemList[0] != null) && (itemList[0].gameObject != null))
		{
			GameObject item = itemList[0].gameObject; //getting the dummy reference
			item.SetActive(true);
			GameObject obj = Instantiate(item, transform.position, transform.rotation);
			// The clone is named after this popup's object plus its list position and takes the
			// popup's local scale.
			obj.name = gameObject.name+itemList.Count;
			obj.transform.parent = itemPanel.transform;
			obj.gameObject.transform.localScale = gameObject.transform.localScale;
			retVal = obj.GetComponent<StoreItemScript>();
			itemList.Add(retVal);

		}
		return retVal;
	}
	
	
	
	void makeScroll()
	{
		// Cancels any other pending makeScroll calls, so repeated setData calls scroll only once.
		CancelInvoke("makeScroll");
		scrollRect.verticalNormalizedPosition = 1;
	}


	public void timerEnded()
	{
	}

	public IEnumerator loadImage(string imageURL, Image image)
	{
		if (imageURL == null || imageURL.Length == 0) {
			yield break;
		}
		WWW www = new WWW(imageURL);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			byte[] imageBytes = www.bytes;
			Texture2D tex = www.texture;
			// The sprite covers the whole downloaded texture, with its pivot at the bottom-left
			// corner.
			Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));
			image.sprite = sprite;
			image.enabled = true;

		}
	}

	
	private void resetData()
	{
		if (storePromTag.gameObject.activeSelf)
		{
			storePromTag.gameObject.SetActive(false);
		}
	}

	public void showSalePromo()
	{
		GamePlayUtils.playButtonClickSound();
		ParentController.Instance.showStorePromoPopup();
	}

	public void closeBtnStore()
	{
		GamePlayUtils.playButtonClickSound();
		this.hidePopup();
		SendStoreCloseTracking("StoreClosed");
	}
	
	private void SendStoreCloseTracking(string storeType)
	{
		UCMainLobbyResponse lobbyMsg = GameData.Instance.getSocketMessage<UCMainLobbyResponse>();
		AccountDetailResponse accountMsg = GameData.Instance.getSocketMessage<AccountDetailResponse>();
		
		TrackingData data = TrackingData.Instance;
		data.setSt1("Store");
		
		// The chip value starts at 0 if neither message is cached. The account chip stack is used
		// when present, and lobby tokens replace it when gameId is 0 and a UCMainLobbyResponse is
		// cached.
		long chips = 0;
		
		if (accountMsg != null)
		{
			chips = accountMsg.chipsStck;
		}
		if (GameData.Instance.gameId == 0 && lobbyMsg != null)
		{
			chips = lobbyMsg.tokens;
		}
		data.setSt2(""+chips);
		//add game id
		data.setSt3(""+GamePlayUtils.Instance.getTrackGameID());
		data.setName(storeType);
		
		TrackingUtility.getInstance().trackAction(data);
	}
	
	
	
	
	//==============================utility  functions======================================
	
	private void showLog(string msg)
	{
		ParentController.showLog(DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
	}
	//==============================utility  functions======================================
}
