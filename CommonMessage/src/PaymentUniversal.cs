/*
 * Wraps Unity IAP. It builds a product catalogue either from a shop response or from one numeric
 * product id, starts UnityPurchasing with itself as the listener, and routes the purchase
 * callbacks. initializedProductIds records every id already requested, so each id reaches the
 * builder once, and skusToAddToBuilder holds the new batch for the next Initialize call. If a
 * purchase finds the store not ready or the product missing, the id and payload are parked and a
 * single-product initialization starts; OnInitialized then replays that purchase. ProcessPurchase
 * pulls payload and signature out of the receipt, hands them to PaymentUtils, and returns Complete
 * in every branch.
 */
using System; 
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Newtonsoft.Json;

public class PaymentUniversal : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Public and static, so all instances share it. buyConsumableProduct and both restore methods
    /// overwrite it, which means ProcessPurchase compares each purchase against the most recently
    /// requested consumable id.
    /// </summary>
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";

    /// <summary>
    /// Store-specific ids used only by InitializePurchasing, which maps them onto
    /// kProductIDSubscription for the App Store and Google Play.
    /// </summary>
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.evsanor.ultimatecard";

    /// <summary>
    /// Static, so an initialized controller outlives the instance that received it. Only
    /// OnInitialized sets these two, and IsInitialized needs both to be non-null.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;


    /// <summary>
    /// A purchase parked by retryFailedInitProduct while the store was not ready. Empty means
    /// nothing is pending; OnInitialized replays the purchase and resets both fields to empty.
    /// </summary>
    private string nonInitializedProductId = string.Empty;
    private string currentDeveloperPayload = string.Empty;

    /// <summary>
    /// Every id ever requested for initialization, recorded at request time and not on success. It
    /// filters duplicates; OnInitializeFailed removes the last entry so that id can be requested
    /// again.
    /// </summary>
    private List<string> initializedProductIds;
    /// <summary>
    /// The batch for the next Initialize call. Callers replace it with a new list instead of
    /// appending to it.
    /// </summary>
    private List<string> skusToAddToBuilder;
    /// <summary>
    /// Created lazily by whichever init method runs first and then reused. Products from earlier
    /// batches stay registered, so each Initialize call passes the whole accumulated catalogue.
    /// </summary>
    private ConfigurationBuilder builder;

    private bool restorationInitiated = false;

    private readonly string CLASSNAME = "PaymentUniversal";

    void Start()
    {
        // Both lists are created here only while no static store controller exists. The init,
        // duplicate-check and failure methods below all read them.
        if (m_StoreController == null)
        {
            initializedProductIds = new List<string>();
            skusToAddToBuilder = new List<string>();
        }
    }

    //--------------------------------------------------
    public void initializeStorePurchasing(CommonMessage.PaymentShopResponse psr)
    {
        // Gathers productIds from the shop response and keeps only those not requested before,
        // then registers them, records a tracking event and starts initialization. Example: with
        // "101" already recorded and shopDetails listing 101 and 102, only "102" enters
        // skusToAddToBuilder. If nothing is new, no tracking event is sent and Initialize does not
        // run.
        if (builder == null)
        {
            builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        }

        showLog("initializeStorePurchasing : builder = " + builder + " : PaymentShopResponse = " + psr);

        if (psr != null)
        {
            var psdList = psr.shopDetails;
            showLog("initializeStorePurchasing : shopDetails = " + psdList + " : shopDetails.Count = " + (psdList != null ? psdList.Count : 0));


            if (psdList != null && psdList.Count > 0 )
            {
                // Starts a fresh batch so this pass adds only the new ids from this response.
                this.skusToAddToBuilder = new List<string>();

                int count = psdList.Count;
                for (int i = 0; i < count; i++)
                {
                    CommonMessage.PaymentShopDetails item = psdList[i];
                    if (item != null)
                    {
                        string productID = item.productId.ToString();
                        if (productID != null && productID != string.Empty)
                        {
                            // True means the id was seen before. A new id is recorded right here,
                            // before any initialization has succeeded.
                            bool isAlreadyAdded = this.addProductIdsToInitialize(productID);
                            if (!isAlreadyAdded)
                            {
                                this.skusToAddToBuilder.Add(productID);
                            }
                        }
                    }
                }
            }
        }

        // If psr is null or has no details, the batch from the previous call is still in place.
        // When that batch is non-empty, it is registered and initialized again.
        int len = this.skusToAddToBuilder.Count;
        if (len > 0)
        {
            addProductsToBuilder();

            TrackingData trackingData = TrackingData.Instance;
            trackingData.setSt1("Store");
            trackingData.setSt2(string.Empty);
            trackingData.setSt3(BaseController.Instance.currentSceneIndex.ToString());
            trackingData.setName("StoreInitStarted");
            trackingData.setValue(string.Empty);
            TrackingUtility.getInstance().trackAction(trackingData);

            // Initialize is asynchronous. The outcome arrives later in OnInitialized or
            // OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public void initializeStorePurchasingSingle(int productId)
    {
        // Initializes one numeric product id; this is the path retryFailedInitProduct uses.
        // Example: the first call with 205 records "205", builds a one-item batch and calls
        // Initialize. A second call with 205 only logs, so a purchase parked for it waits for
        // whatever OnInitialized comes next.
        if (builder == null)
        {
            builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        }

        string productIDStr = productId.ToString();

        bool isAlreadyAdded = this.addProductIdsToInitialize(productIDStr);

        if (!isAlreadyAdded)
        {
            // A fresh one-item batch, so only this id is added in this pass while the builder
            // keeps its earlier products.
            skusToAddToBuilder = new List<string>();
            skusToAddToBuilder.Add(productIDStr);

            this.addProductsToBuilder();

            TrackingData trackingData = TrackingData.Instance;
            trackingData.setSt1("Store");
            trackingData.setSt2("Single");
            trackingData.setSt3(BaseController.Instance.currentSceneIndex.ToString());
            trackingData.setName("StoreInitStarted");
            trackingData.setValue(string.Empty);
            TrackingUtility.getInstance().trackAction(trackingData);

            UnityPurchasing.Initialize(this, builder);
        }
        else
        {
            showLog("Nsks  initializeStorePurchasingSingle productId:  " + productId + " isAlreadyAdded: " + isAlreadyAdded);
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    private bool addProductIdsToInitialize(string prodId)
    {
        // Returns true if prodId is already present. Otherwise it adds prodId and returns false,
        // so each call both checks and records.
        bool returnValue = true;
        if (!this.initializedProductIds.Contains(prodId))
        {
            returnValue = false;
            this.initializedProductIds.Add(prodId);
        }
        return returnValue;
    }

    private void addProductsToBuilder()
    {
        // Registers every id in the current batch as Consumable. This method does not filter
        // duplicates; the callers do that through addProductIdsToInitialize before filling the
        // batch.
        if (builder == null)
        {
            builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        }

        int len = 0;

        showLog("addProductsToBuilder : this.skusToAddToBuilder = " + this.skusToAddToBuilder);
        if (this.skusToAddToBuilder != null)
        {
            len = this.skusToAddToBuilder.Count;
            showLog("addProductsToBuilder : len = " + len + " : this.skusToAddToBuilder = " + ConversionUtility.stringListToString(this.skusToAddToBuilder));
            for (int i = 0; i < len; i++)
            {
                string item = this.skusToAddToBuilder[i];
                builder.AddProduct(item, ProductType.Consumable);
            }
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public void buyConsumableProduct(string productId, string developerPayload = "")
    {
        showLog("buyConsumableProduct : productId = " + productId);
        // Points the shared consumable id at this product so ProcessPurchase takes the consumable
        // branch for it. A later purchase callback for a different id falls to another branch.
        kProductIDConsumable = productId;
        BuyProductID(kProductIDConsumable, developerPayload);
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public void InitPurchasing()
    {
        // Returns at once when a controller already exists. Otherwise it registers the current
        // batch again and starts initialization.
        if (IsInitialized())
        {
            return;
        }

        if (builder == null)
        {
            builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        }

        addProductsToBuilder();

        UnityPurchasing.Initialize(this, builder);
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        if (builder == null)
        {
            builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        }

        // Registers the three generic ids. Only the subscription gets per-store ids, one for the
        // App Store and one for Google Play.
        builder.AddProduct(kProductIDConsumable, ProductType.Consumable);

        builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);

        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs { { kProductNameAppleSubscription, AppleAppStore.Name }, { kProductNameGooglePlaySubscription, GooglePlay.Name } });

        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Both references must be set, and only OnInitialized sets them.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyConsumable()
    {
        BuyProductID(kProductIDConsumable);
    }


    public void BuyNonConsumable()
    {
        BuyProductID(kProductIDNonConsumable);
    }


    public void BuySubscription()
    {
        BuyProductID(kProductIDSubscription);
    }


    private void BuyProductID(string productId, string developerPayload = "")
    {
        // Three outcomes. An available product starts a purchase. A known but unavailable product
        // gets a toast, a tracking event and the busy cursor turned off. A missing product or an
        // uninitialized store is tracked and then goes to the retry path.
        bool isInitializedProd = IsInitialized();
        showLog("BuyProductID : productId = " + productId + " : developerPayload = " + developerPayload + " : isInitializedProd = " + isInitializedProd);

        if ( isInitializedProd )
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null)
            {
                if (product.availableToPurchase)
                {
                    showLog(string.Format("BuyProductID : " + "Purchasing product asychronously: '{0}'", product.definition.id));
                    // The outcome of InitiatePurchase arrives later in ProcessPurchase or
                    // OnPurchaseFailed, with developerPayload passed along to the store.
                    m_StoreController.InitiatePurchase(product, developerPayload);
                }
                else
                {
                    showLog("BuyProductID : product.availableToPurchase = " + product.availableToPurchase);
                    showLog("BuyProductID : Nsks ");
                    NativeCall.Instance.showToast("Error occured. Please click again to purchase!");

                    TrackingData trackingData = TrackingData.Instance;
                    trackingData.setSt1("Store");
                    trackingData.setSt2("NotAvailableForPurchase");
                    trackingData.setSt3(BaseController.Instance.currentSceneIndex.ToString());
                    trackingData.setName("StoreInitFailed");
                    trackingData.setValue(product.definition.id.ToString());
                    TrackingUtility.getInstance().trackAction(trackingData);

                    // No purchase callback follows in this branch, so the busy cursor is released
                    // here.
                    PopupLayer.Instance.enableBusyCursor = false;
                }
            }
            else
            {
                showLog("BuyProductID : FAIL. Not purchasing product, either is not found or is not available for purchase");

                TrackingData trackingData = TrackingData.Instance;
                trackingData.setSt1("Store");
                trackingData.setSt2("ProductlookupFail");
                trackingData.setSt3(BaseController.Instance.currentSceneIndex.ToString());
                trackingData.setName("StoreInitFailed");
                trackingData.setValue(productId);
                TrackingUtility.getInstance().trackAction(trackingData);

                // Parks the id and payload and re-initializes with this id, so OnInitialized can
                // replay the purchase.
                this.retryFailedInitProduct(productId, developerPayload);
            }
        }
        else
        {
            showLog("BuyProductID : FAIL. Not initialized.");

            TrackingData trackingData = TrackingData.Instance;
            trackingData.setSt1("Store");
            trackingData.setSt2("InitFailure");
            trackingData.setSt3(BaseController.Instance.currentSceneIndex.ToString());
            trackingData.setName("StoreInitFailed");
            trackingData.setValue(productId);
            TrackingUtility.getInstance().trackAction(trackingData);

            this.retryFailedInitProduct(productId, developerPayload);
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    private void retryFailedInitProduct(string productId, string developerPayload)
    {
        this.nonInitializedProductId = productId;
        this.currentDeveloperPayload = developerPayload;
        // The id must be a decimal integer string, since Convert.ToInt32 throws FormatException
        // for anything else. The numeric value is turned back into a string before it is recorded.
        int prodID = Convert.ToInt32(this.nonInitializedProductId);
        this.initializeStorePurchasingSingle(prodID);
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public void RestoreGooglePlayPurchases(string productId)
    {
        // Runs only once initialized and only on Android. It sets the consumable id first, so any
        // purchase replayed into ProcessPurchase for that id takes the consumable branch.
        if (!IsInitialized())
        {
            showLog("RestoreGooglePlayPurchases : FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            kProductIDConsumable = productId;
            // Fetch the Apple store-specific subsystem.
            showLog("RestoreGooglePlayPurchases Android : started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
                showLog("RestoreGooglePlayPurchases : GooglePlay : continuing : " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            showLog("RestoreGooglePlayPurchases : FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    public void RestoreAppleStorePurchases(string productId)
    {
        if (!IsInitialized())
        {
            showLog("RestoreAppleStorePurchases : FAIL. Not initialized.");
            return;
        }

        // Runs only on the macOS and iPhone players, with the same rule as the Android path:
        // initialized first, then the consumable id is set.
        if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.IPhonePlayer )
        {
            kProductIDConsumable = productId;
            // Fetch the Apple store-specific subsystem.
            showLog("RestoreAppleStorePurchases : started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // The callback only logs the result flag. Restored transactions themselves are
            // delivered through ProcessPurchase.
            apple.RestoreTransactions((result) => {
                showLog("RestoreAppleStorePurchases : continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            showLog("RestoreAppleStorePurchases : FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    //--------------------------------------------------
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        showLog("OnInitialized : PASS");
        
        // Stored before anything else because the replayed purchase below goes through
        // BuyProductID, which needs IsInitialized to be true.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        PaymentUtils.Instance.checkForAnyIncompleteTransaction();

        showLog("OnInitialized : nonInitializedProductId = " + this.nonInitializedProductId);
        // Replays the parked purchase through buyConsumableProduct, which also resets the shared
        // consumable id. Clearing happens after that call returns, so a value parked again during
        // the call is cleared as well.
        if (this.nonInitializedProductId != string.Empty)
        {
            this.buyConsumableProduct(this.nonInitializedProductId, this.currentDeveloperPayload);
            this.nonInitializedProductId = string.Empty;
            this.currentDeveloperPayload = string.Empty;
        }
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        showLog("OnInitializeFailed : InitializationFailureReason:" + error);
        showLog("Nsks OnInitializeFailed:  " + error);
        // Removes only the most recently recorded id, so a later request for it passes the
        // duplicate check again. Example: ["101","102"] becomes ["101"]. Earlier ids from the same
        // batch stay recorded.
        if (initializedProductIds.Count > 0)
        {
            showLog("Nsks OnInitializeFailed:  Last product" + initializedProductIds[initializedProductIds.Count - 1]);
            initializedProductIds.RemoveAt(initializedProductIds.Count - 1);
        }
    }
     //--------------------------------------------------
        
    //--------------------------------------------------
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Logs the purchase details and checks the id with an ordinal comparison against the
        // current shared ids. Only the consumable branch does any work: it reports the receipt
        // data to PaymentUtils, or reports code 7 with a message when the receipt or its parsed
        // object is missing.
        showLog("Nsks ProcessPurchase : _________________________________________________________________");
        showLog("Nsks ProcessPurchase : PurchaseEventArgs args = " + args);
        showLog("Nsks ProcessPurchase : PurchaseEventArgs args.purchasedProduct = " + args.purchasedProduct);
        showLog("Nsks ProcessPurchase : PurchaseEventArgs args.purchasedProduct.availableToPurchase = " + args.purchasedProduct.availableToPurchase);
        showLog("Nsks ProcessPurchase : PurchaseEventArgs args.purchasedProduct.definition = " + args.purchasedProduct.definition);
        showLog("Nsks ProcessPurchase : PurchaseEventArgs args.purchasedProduct.hasReceipt = " + args.purchasedProduct.hasReceipt);
        showLog("Nsks ProcessPurchase : PurchaseEventArgs args.purchasedProduct.metadata = " + args.purchasedProduct.metadata);
        showLog("Nsks ProcessPurchase : PurchaseEventArgs args.purchasedProduct.receipt = " + args.purchasedProduct.receipt);
        showLog("Nsks ProcessPurchase : PurchaseEventArgs args.purchasedProduct.transactionID = " + args.purchasedProduct.transactionID);
        showLog("Nsks ProcessPurchase : _________________________________________________________________");
        #region google changes
        showLog("Nsks ProcessPurchase : PurchaseEventArgs args.purchasedProduct.transactionID = " + args.purchasedProduct.transactionID);
        
        showLog("ProcessPurchase : PurchaseEventArgs args.purchasedProduct.transactionID = " + args.purchasedProduct.transactionID);
        showLog("ProcessPurchase : args.purchasedProduct.definition.id = " + args.purchasedProduct.definition.id + " : kProductIDConsumable = " + kProductIDConsumable);
        // Or ... a consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
        {
            showLog(string.Format("PurchaseProcessingResult : ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            if (args != null && args.purchasedProduct != null && args.purchasedProduct.receipt != null)
            {
                // The receipt is Unity IAP's unified receipt JSON. Its Payload field carries the
                // store-specific data read below.
                GPPaymentResultObj gPPaymentResultObj = JsonConvert.DeserializeObject<GPPaymentResultObj>(args.purchasedProduct.receipt);
                showLog("ProcessPurchase : gPPaymentResultObj = " + gPPaymentResultObj);
                if (gPPaymentResultObj != null)
                {
                    string payloadStr = gPPaymentResultObj.Payload;
                    showLog("ProcessPurchase : payloadStr = " + payloadStr);

                    string payload = string.Empty;
                    string signature = string.Empty;
                    // The order id comes from the product's transactionID and not from the receipt
                    // JSON.
                    string orderId = args.purchasedProduct.transactionID;

                    // On Android, Payload is itself a JSON string holding json and signature. On
                    // iPhone, Payload is passed as-is with an empty signature. On any other
                    // platform, both payload and signature are sent empty.
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        GPPaymentResultPayload gPPaymentResultPayload = JsonConvert.DeserializeObject<GPPaymentResultPayload>(payloadStr);
                        showLog("ProcessPurchase : gPPaymentResultPayload = " + gPPaymentResultPayload);
                        payload = gPPaymentResultPayload.json;
                        signature = gPPaymentResultPayload.signature;
                    }
                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        payload = payloadStr;
                    }

                    showLog("ProcessPurchase : payload = " + payload);
                    showLog("ProcessPurchase : signature = " + signature);

                    PaymentUtils.Instance.sendPaymentSuccessRequest(payload, signature, orderId);
                }
                else
                {
                    // Uses the code-and-message overload of the same reporting method that the
                    // success path uses.
                    PaymentUtils.Instance.sendPaymentSuccessRequest(7 , "Purchase failed. Arguments Null 1");
                }
            }
            else
            {
                showLog("ProcessPurchase : args == null OR args.purchasedProduct == null OR args.purchasedProduct.receipt == null");
                PaymentUtils.Instance.sendPaymentSuccessRequest(7, "Purchase failed. Arguments Null 2");
            }
        }
        #endregion //google changes
        // Or ... a non-consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            showLog(string.Format("PurchaseProcessingResult : ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        // Or ... a subscription product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal))
        {
            showLog(string.Format("PurchaseProcessingResult : ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        // Or ... an unknown product has been purchased by this user.
        else
        {
            showLog(string.Format("PurchaseProcessingResult : ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete is returned in every branch, including unrecognized ids and the error branches.
        // Unity IAP therefore finishes the transaction at once and never leaves it pending.
        return PurchaseProcessingResult.Complete;
    }

    private void parseJSONstring()
    {
    }
    //--------------------------------------------------

    //--------------------------------------------------
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        showLog(string.Format("OnPurchaseFailed : FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
        // The failure reason enum is cast to int and sent as the code through the same reporting
        // method.
        PaymentUtils.Instance.sendPaymentSuccessRequest((int)failureReason, "Purchase failed.");
    }
    //--------------------------------------------------

    public float iOSVersion
    {
        get
        {
            // Strips the "iPhone OS " prefix and parses only the first character. Example: "iPhone
            // OS 9.3.5" gives 9, and "iPhone OS 16.1" gives 1. A failed parse makes TryParse
            // overwrite -1 with 0, and an empty remaining string makes Substring throw
            // ArgumentOutOfRangeException.
            float osVersion = -1f;

            string OSStr = SystemInfo.operatingSystem.Replace("iPhone OS ", string.Empty);

            float.TryParse(OSStr.Substring(0, 1), out osVersion);

            showLog("iOSVersion : osVersion = " + osVersion);

            return osVersion;
        }
    }

    private void showLog(string msg)
    {
        // Prefixes each message with the local time down to milliseconds and the class name, then
        // forwards it to ParentController.showLog.
        ParentController.showLog(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : HHHHHHHHHHHHHH : " + CLASSNAME + " : " + msg);
    }

}
