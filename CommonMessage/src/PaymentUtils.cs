/*
 * Wraps a PaymentUniversal component taken from a scene GameObject and forwards store calls to it.
 * It also builds the payment init and completion messages that MessageHandler sends to the game
 * server. The single shared instance remembers the product id and developer payload of the last
 * buy, and the completion builders read them back. Before each success report, the payload,
 * signature and optional transaction id are written to local storage under keys that end with the
 * player id. checkForAnyIncompleteTransaction can then resend them and ask the platform store to
 * restore purchases, and clearAfterPaymentCompletion blanks those keys. initStorePayments must run
 * first, because every method that forwards to the component does nothing while its reference is
 * null.
 */
using CommonLibrary;
using UnityEngine;
using System;

public sealed class PaymentUtils
{
	/// <summary>
	/// Created eagerly; because the constructor is private, Instance is the only way to reach this
	/// object.
	/// </summary>
	static readonly PaymentUtils instance = new PaymentUtils();
	/// <summary>
	/// Local storage key prefixes, each joined with the player id, so saved payment data is kept
	/// apart per player, e.g. "paymentPayload" + "42".
	/// </summary>
	public const string PAYMENT_PAYLOAD = "paymentPayload";
	public const string PAYMENT_SIGNATURE = "paymentSignature";
	public const string PAYMENT_TRANSACTION_ID = "paymentTransactionId";
	private readonly string PURCHASE_TOKEN = "\"purchaseToken\":\"";
	private readonly string PRODUCT_ID = "\"productId\":\"";
	private readonly string DEVELOPER_PAYLOAD = "\"developerPayload\":\"";
	private readonly string INAPP_PURCHASE_ITEM_LIST = "INAPP_PURCHASE_ITEM_LIST";
	private readonly string INAPP_PURCHASE_DATA_LIST = "INAPP_PURCHASE_DATA_LIST";
	private readonly string INAPP_DATA_SIGNATURE_LIST = "INAPP_DATA_SIGNATURE_LIST";
	private readonly string INAPP_DATA_SIGNATURE = "INAPP_DATA_SIGNATURE";
	private readonly string INAPP_PURCHASE_DATA = "INAPP_PURCHASE_DATA";
	/// <summary>
	/// Set only by initStorePayments; it stays null before that call or when the GameObject has no
	/// PaymentUniversal, and then all forwarding methods are skipped.
	/// </summary>
	private PaymentUniversal storePaymentUniversal;
	private string purchaseData = string.Empty;
	/// <summary>
	/// Assigned only in buyConsumableProduct and read by both completion builders, so it stays 0
	/// until a buy has run on this instance.
	/// </summary>
	private int currentProductID;
	/// <summary>
	/// Developer payload of the last buy; the four-argument builder sends it as the order id when
	/// reporting a failure.
	/// </summary>
	private string currentDeveloperPayload = string.Empty;
	private readonly string CLASSNAME = "PaymentUtils";
	PaymentUtils ()
	{
	}

	public static PaymentUtils Instance {
		get {
			return instance;
		}
	}

	public void initStorePayments (GameObject gameObject)
	{
		showLog ("initStorePayments : gameObject = " + gameObject);
		// A null GameObject leaves any component found earlier in place instead of clearing it.
		if (gameObject != null) {
			storePaymentUniversal = gameObject.GetComponent<PaymentUniversal> ();
		}
		showLog ("initStorePayments : storePaymentUniversal = " + storePaymentUniversal);
	}

	//store methods
		
	public void initializeStorePurchasing (CommonMessage.PaymentShopResponse paymentShopResponse)
	{
		showLog ("initializeStorePurchasing : paymentShopResponse = " + paymentShopResponse + " : storePaymentUniversal = " + storePaymentUniversal);
		if (storePaymentUniversal != null) {
			showLog ("initializeStorePurchasing : paymentShopResponse 2");
			storePaymentUniversal.initializeStorePurchasing (paymentShopResponse);
		}
	}

	public void initializeStorePurchasingSingle (int productId)
	{
		showLog ("initializeStorePurchasingSingle : productId = " + productId + " : storePaymentUniversal = " + storePaymentUniversal);
		if (storePaymentUniversal != null) {
			storePaymentUniversal.initializeStorePurchasingSingle (productId);
		}
	}

	/// <summary>
	/// Starts a store purchase, then records productId and developerPayload twice: in per-player
	/// local storage, where the retry and restore paths read them after a restart, and in fields,
	/// which the completion builders read.
	/// </summary>
	public void buyConsumableProduct (string productId, string developerPayload)
	{
		showLog ("buyConsumableProduct : productId = " + productId + " : developerPayload = " + developerPayload + " : storePaymentUniversal = " + storePaymentUniversal);
		if (storePaymentUniversal != null) {
			storePaymentUniversal.buyConsumableProduct (productId, developerPayload);

			string localStorageIDName = GamePlayConstants.PRODUCT_ID + UserData.Instance.playerID;
			LocalStorageUtility.storeLocally (localStorageIDName, productId);

			string orderIDName = GamePlayConstants.ORDER_ID + UserData.Instance.playerID;
			LocalStorageUtility.storeLocally (orderIDName, developerPayload);

			showLog ("buyConsumableProduct : productIDName = " + localStorageIDName + " : orderIDName = " + orderIDName);

			// int.Parse throws FormatException on a non-numeric id such as "abc"; the purchase has
			// already been forwarded and storage written by then, but both fields keep their old
			// values.
			currentProductID = int.Parse (productId);
			currentDeveloperPayload = developerPayload;
		}
	}

	public void RestoreGooglePlayPurchases (string productId)
	{
		showLog ("RestoreGooglePlayPurchases : storePaymentUniversal = " + storePaymentUniversal + " : productId = " + productId);
		if (storePaymentUniversal != null) {
			storePaymentUniversal.RestoreGooglePlayPurchases (productId);
		}
	}

	public void RestoreAppleStorePurchases (string productId)
	{
		showLog ("RestoreAppleStorePurchases : storePaymentUniversal = " + storePaymentUniversal + " : productId = " + productId);
		if (storePaymentUniversal != null) {
			storePaymentUniversal.RestoreAppleStorePurchases (productId);
		}
	}

	public void InitPurchasing ()
	{
		showLog ("InitPurchasing : storePaymentUniversal = " + storePaymentUniversal);
		if (storePaymentUniversal != null) {
			storePaymentUniversal.InitPurchasing ();
			// St1 to St3, name and value are all set, which overwrites whatever the shared
			// TrackingData held from an earlier event.
			TrackingData td = TrackingData.Instance;
			td.setSt1 ("Store");
			td.setSt2 (string.Empty);
			td.setSt3 (string.Empty);
			td.setName ("StoreInitStarted");
			td.setValue (string.Empty);
			TrackingUtility.getInstance ().trackAction (td);
		}
	}

	// request payment server
	public void sendPaymentInitRequest (int productId, bool isDifferentGameBuy = false)
	{
		// Asks the payment server to start an order. Only the product id and game id vary;
		// receiver -100, chip type 1, price 0 and chips 0 are fixed.
		showLog ("sendPaymentInitRequest : productId = " + productId);
		int productid = productId;
		string srProductId = string.Empty;
		// Turns on the busy cursor; nothing in this method turns it off.
		PopupLayer.Instance.enableBusyCursor = true;
		long receiverId = -100;
		// The game chosen in the store dropdown is kept only when the buy comes from the store
		// tile (isDifferentGameBuy true) and the dropdown is enabled; otherwise the selection is
		// reset to the current game. Example: with the dropdown on, a tile tapped under game 2 is
		// sent with gid 2.
		if (!isDifferentGameBuy || !GameData.Instance.isDropDownEnabled) {
			GameData.Instance.selectedGameId = GameData.Instance.gameId;
		}
		int gid = GameData.Instance.selectedGameId;
		int chipType = 1;
		float p = 0;
		long c = 0;
		CommonMessage.PaymentInitRequest request = new CommonMessage.PaymentInitRequest ();
		request.receiverID = receiverId;
		request.productId = productid;
		request.SrProductId = srProductId;
		request.gid = gid;
		request.chipType = chipType;
		request.price = p;
		request.chips = c;
		MessageHandler.Instance.sendMessage (request);
	}

	/// <summary>
	/// Saves payload, signature and transaction id for disconnect recovery, then reports success
	/// (error code 0) through the five-argument builder.
	/// </summary>
	public void sendPaymentSuccessRequest (string payload, string signature, string transactionId)
	{
		saveForDisconnectionHandling (payload, signature, transactionId);
		sendPaymentSuccessRequest (payload, signature, 0, string.Empty, transactionId);
	}

	/// <summary>
	/// Saves only payload and signature, then uses the four-argument builder, which sends "na" as
	/// the transaction id.
	/// </summary>
	public void sendPaymentSuccessRequest (string payload, string signature)
	{
		saveForDisconnectionHandling (payload, signature);
		sendPaymentSuccessRequest (payload, signature, 0, string.Empty);
	}

	/// <summary>
	/// Reports a failure with "na" placeholders for payload and signature and writes nothing to
	/// local storage; a nonzero errorCode gives status 2.
	/// </summary>
	public void sendPaymentSuccessRequest (int errorCode, string errorMessage)
	{
		sendPaymentSuccessRequest ("na", "na", errorCode, errorMessage);
	}

	/// <summary>
	/// Builds the completion request for calls that carry a transaction id. Unlike the
	/// four-argument builder, it parses the payload only on Android, and it sends game id 1 instead
	/// of selectedGameId.
	/// </summary>
	private void sendPaymentSuccessRequest (string payload, string signature, int errorCode, string errorMessage, string transactionIdVal)
	{
		showLog ("sendPaymentSuccessRequest : payload = " + payload + " : signature = " + signature + " : errorCode = " + errorCode + " : errorMessage = " + errorMessage + " : transactionIdVal = " + transactionIdVal);
		purchaseData = payload;

		long receiverId = -100;
		int paymentSkinType = GamePlayConstants.SKIN_GP;
		string transactionId = transactionIdVal;
		string paymentType = "na";

		// Example: errorCode 0 gives status 1 (success); errorCode 5 gives status 2.
		int status = errorCode == 0 ? 1 : 2;

		showLog ("sendPaymentSuccessRequest : sendPaymentSuccessRequest : status = " + status);
		string orderId = this.currentDeveloperPayload;
		int productId = currentProductID;

		string errMsg = string.Empty;
		string decodedString = string.Empty;
		// The store payload is JSON whose developerPayload string is itself JSON, and that inner
		// developerPayload is Base64. Its UTF-8 text becomes the order id sent, e.g. "QUJD"
		// becomes "ABC". On other platforms, or on failure, the order id sent is empty.
		if (status == 1 && Application.platform == RuntimePlatform.Android && payload != null && payload != string.Empty) {
			GPPayloadJson gPPayloadJson = Newtonsoft.Json.JsonConvert.DeserializeObject<GPPayloadJson> (payload);
			showLog ("sendPaymentSuccessRequest : gPPayloadJson = " + gPPayloadJson);
			if (gPPayloadJson != null) {
				orderId = gPPayloadJson.orderId;
				showLog ("sendPaymentSuccessRequest : orderId = " + orderId);
				GPDeveloperPayload gPDeveloperPayload = Newtonsoft.Json.JsonConvert.DeserializeObject<GPDeveloperPayload> (gPPayloadJson.developerPayload);
				// Malformed JSON or Base64 throws here, and then no request is sent.
				byte[] data = System.Convert.FromBase64String (gPDeveloperPayload.developerPayload);
				decodedString = System.Text.Encoding.UTF8.GetString (data);
			}
		}

		showLog ("sendPaymentSuccessRequest : productId = " + productId);

		string spPriceAmountMicros = string.Empty;
		string spPriceCurrencyCode = string.Empty;
		string skuVal = string.Empty;
		int gid = 1;
		int chipType = 1;
		string chips = "0";
		string srProductId = string.Empty;
		int dealType = 0;
		CommonMessage.PaymentCompleteRequest request = new CommonMessage.PaymentCompleteRequest ();
		request.receiverID = receiverId;
		request.status = status;
		request.errorCode = errorCode;
		request.orderId = decodedString;
		request.payload = payload;
		request.signature = signature;
		request.productId = productId;
		request.paymentType = paymentType;
		request.paymentSkinType = paymentSkinType;
		request.transactionId = transactionId;
		request.errMsg = errorMessage;
		request.price = 0;
		request.currency = string.Empty;
		request.SRsignature = string.Empty;
		request.SRsignData = string.Empty;
		request.signedWall = string.Empty;
		request.gid = gid;
		request.chipType = chipType;
		request.srProductId = string.Empty;
		request.dealType = dealType;
		MessageHandler.Instance.sendMessage (request);
	}

	/// <summary>
	/// Builds the completion request for calls without a transaction id. It parses a successful
	/// payload on every platform and sends the store-selected game id.
	/// </summary>
	private void sendPaymentSuccessRequest (string payload, string signature, int errorCode, string errorMessage)
	{
		showLog ("sendPaymentSuccessRequest : payload = " + payload + " : signature = " + signature + " : errorCode = " + errorCode + " : errorMessage = " + errorMessage);
		purchaseData = payload;

		long receiverId = -100;
		int paymentSkinType = GamePlayConstants.SKIN_GP;
		string transactionId = "na";
		string paymentType = "na";

		int status = errorCode == 0 ? 1 : 2;

		showLog ("sendPaymentSuccessRequest : sendPaymentSuccessRequest : status = " + status);
		string orderId = this.currentDeveloperPayload;
		int productId = currentProductID;

		string errMsg = string.Empty;
		string decodedString = string.Empty;
		// The "na" placeholder from the failure overload is not parsed when its errorCode is
		// nonzero, because the status is then 2.
		if (status == 1 && payload != null && payload != string.Empty) {
			GPPayloadJson gPPayloadJson = Newtonsoft.Json.JsonConvert.DeserializeObject<GPPayloadJson> (payload);
			showLog ("sendPaymentSuccessRequest : gPPayloadJson = " + gPPayloadJson);
			if (gPPayloadJson != null) {
				orderId = gPPayloadJson.orderId;
				showLog ("sendPaymentSuccessRequest : orderId = " + orderId);
				GPDeveloperPayload gPDeveloperPayload = Newtonsoft.Json.JsonConvert.DeserializeObject<GPDeveloperPayload> (gPPayloadJson.developerPayload);
				byte[] data = System.Convert.FromBase64String (gPDeveloperPayload.developerPayload);
				decodedString = System.Text.Encoding.UTF8.GetString (data);
				showLog ("sendPaymentSuccessRequest : orderId = " + orderId);
			}
		}

		showLog ("sendPaymentSuccessRequest : productId = " + productId);

		string spPriceAmountMicros = string.Empty;
		string spPriceCurrencyCode = string.Empty;
		string skuVal = string.Empty;
		int chipType = 1;
		string chips = "0";
		string srProductId = string.Empty;
		int dealType = 0;

		// A failure has no decoded order id, so the developer payload remembered from the last buy
		// is sent instead; it is empty if no buy ran on this instance.
		if (status == 2) {
			showLog ("sendPaymentSuccessRequest: status ==2");
			showLog ("sendPaymentSuccessRequest : this.currentDeveloperPayload = " + this.currentDeveloperPayload);
			decodedString = this.currentDeveloperPayload;
			showLog ("sendPaymentSuccessRequest : decodedString2 = " + decodedString);
		}

		CommonMessage.PaymentCompleteRequest request = new CommonMessage.PaymentCompleteRequest ();
		request.receiverID = receiverId;
		request.status = status;
		request.errorCode = errorCode;
		request.orderId = decodedString;
		request.payload = payload;
		request.signature = signature;
		request.productId = productId;
		request.paymentType = paymentType;
		request.paymentSkinType = paymentSkinType;
		request.transactionId = transactionId;
		request.errMsg = errorMessage;
		request.price = 0;
		request.currency = string.Empty;
		request.SRsignature = string.Empty;
		request.SRsignData = string.Empty;
		request.signedWall = string.Empty;
		request.gid = GameData.Instance.selectedGameId;
		request.chipType = chipType;
		request.srProductId = string.Empty;
		request.dealType = dealType;
		MessageHandler.Instance.sendMessage (request);
	}

	/// <summary>
	/// Overwrites payload and signature only; any transaction id saved earlier stays in storage.
	/// </summary>
	private void saveForDisconnectionHandling (string payload, string signature)
	{
		string payloadIDName = PAYMENT_PAYLOAD + UserData.Instance.playerID;
		string signatureIDName = PAYMENT_SIGNATURE + UserData.Instance.playerID;
		LocalStorageUtility.storeLocally (payloadIDName, payload);
		LocalStorageUtility.storeLocally (signatureIDName, signature);
	}

	private void saveForDisconnectionHandling (string payload, string signature, string transactionId)
	{
		string payloadIDName = PAYMENT_PAYLOAD + UserData.Instance.playerID;
		string signatureIDName = PAYMENT_SIGNATURE + UserData.Instance.playerID;
		string transactionIdName = PAYMENT_TRANSACTION_ID + UserData.Instance.playerID;
		LocalStorageUtility.storeLocally (payloadIDName, payload);
		LocalStorageUtility.storeLocally (signatureIDName, signature);
		LocalStorageUtility.storeLocally (transactionIdName, transactionId);
	}

	/// <summary>
	/// Blanks all five per-player keys written by the buy and save paths by storing empty strings,
	/// so checkForAnyIncompleteTransaction finds nothing to resend and onTryAgainClick has no
	/// product id.
	/// </summary>
	public void clearAfterPaymentCompletion ()
	{
		string payloadIDName = PAYMENT_PAYLOAD + UserData.Instance.playerID;
		string signatureIDName = PAYMENT_SIGNATURE + UserData.Instance.playerID;
		string transactionIdName = PAYMENT_TRANSACTION_ID + UserData.Instance.playerID;
		LocalStorageUtility.storeLocally (payloadIDName, string.Empty);
		LocalStorageUtility.storeLocally (signatureIDName, string.Empty);
		LocalStorageUtility.storeLocally (transactionIdName, string.Empty);

		string localStorageIDName = GamePlayConstants.PRODUCT_ID + UserData.Instance.playerID;
		LocalStorageUtility.storeLocally (localStorageIDName, string.Empty);

		localStorageIDName = GamePlayConstants.ORDER_ID + UserData.Instance.playerID;
		LocalStorageUtility.storeLocally (localStorageIDName, string.Empty);
	}

	/// <summary>
	/// Resends a saved completion only when both payload and signature are non-empty. The resend
	/// goes through the two-argument overload, which saves the same values again and reports
	/// without a transaction id.
	/// </summary>
	public void checkForAnyIncompleteTransaction ()
	{
		string payloadIDName = PAYMENT_PAYLOAD + UserData.Instance.playerID;
		string signatureIDName = PAYMENT_SIGNATURE + UserData.Instance.playerID;
		string payload = LocalStorageUtility.getStringValue (payloadIDName);
		string signature = LocalStorageUtility.getStringValue (signatureIDName);
		showLog ("checkForAnyIncompleteTransaction : payload = " + payload + " : signature = " + signature);
		if (payload != string.Empty && signature != string.Empty) {
			sendPaymentSuccessRequest (payload, signature);
		}

		string localStorageIDName = GamePlayConstants.PRODUCT_ID + UserData.Instance.playerID;
		string productId = LocalStorageUtility.getStringValue (localStorageIDName);
		showLog ("checkForAnyIncompleteTransaction : productIDName = " + localStorageIDName + " : productId = " + productId);
		// The restore request runs whether or not a resend happened, using the saved product id,
		// which may be empty; platforms other than Android, iPhone and macOS skip it.
		if (Application.platform == RuntimePlatform.Android) {
			RestoreGooglePlayPurchases (productId);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer) {
			RestoreAppleStorePurchases (productId);
		}
	}

	public void onTryAgainClick ()
	{
		PopupLayer.Instance.enableBusyCursor = true;

		string localStorageIDName = GamePlayConstants.PRODUCT_ID + UserData.Instance.playerID;
		showLog ("onTryAgainClick : productIDName = " + localStorageIDName);
		// The saved id must be numeric; an empty value, as left by clearAfterPaymentCompletion,
		// makes int.Parse throw after the busy cursor was already turned on.
		int productId = int.Parse (LocalStorageUtility.getStringValue (localStorageIDName));
		showLog ("onTryAgainClick : productId = " + productId);

		// Passing false resets the selected game to the current one before the new init request.
		sendPaymentInitRequest (productId, false);
	}

	void showLog (string msg)
	{
		// Writes a 12-hour timestamp with milliseconds, e.g. "3:07:09:042 PM", then a fixed marker
		// and the class name before the message.
		ParentController.showLog (DateTime.Now.ToString ("h:mm:ss:fff tt") + " : HHHHHHHHHHHHHH : " + CLASSNAME + " : " + msg);
	}

}
