/*
 * Shows the connection-lost popup and drives its states. RECONNECTING shows a cancel button and
 * progress, TRY_AGAIN a retry button, and NETWORK_OFF a settings button. setState is the entry
 * point: setPopupState then forces NETWORK_OFF when the device has no network, or moves
 * NETWORK_OFF back to RECONNECTING and starts an auto-reconnect once the network returns. While
 * the popup is in NETWORK_OFF, Update checks reachability about once a second. Each state writes
 * SocketData.autoReconnect, and dismiss sets it and the connected flag back to true and returns to
 * INIT.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;
using CommonMessage;

public class DisconnectionPopup : BasePopup
{

    private readonly string CLASSNAME = null;

    public enum DisconnectionStates
    {
        INIT,
        RECONNECTING,
        TRY_AGAIN,
        NETWORK_OFF
    }

    static DisconnectionPopup _instance = null;

    //---------------- UI COMPONENTS ----------------- //
    public Text reconnectingHeader;
    public Text disconnectedHeader;

    public Button settingsButton;
    public Button retryButton;
    public Button cancelButton;

    public Text noNetworkMessage;
    public Text tryAgainMessage;

    public GameObject reconnectionProgress;

    float networkCheckTime;
    DisconnectionStates currentState;

    /// <summary>
    /// The readonly name is assigned here from the runtime type, so log lines show the actual class
    /// name.
    /// </summary>
    DisconnectionPopup() : base()
    {
        CLASSNAME = GetType().Name;
    }

    /// <summary>
    /// Creates the popup from a loaded prefab when no instance exists. A copy that has no parent is
    /// moved under the popup layer and hidden until setState shows it.
    /// </summary>
    public static DisconnectionPopup getInstance(bool spawn = true)
    {
        if (_instance == null)
        {
            spawnPopup();
        }
        return _instance;
    }

    static void spawnPopup()
    {
        _instance = PrefabInstantiator.Instance.getLoadedPrefab<DisconnectionPopup>(null, true);
        _instance.setMyParent();
    }

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
        _instance = null;
    }

    #region BUTTON_CLICK
    /// <summary>
    /// Turns off auto-reconnect and switches to TRY_AGAIN, which shows the retry button.
    /// </summary>
    public void cancelClicked()
    {
        GamePlayUtils.playButtonClickSound();
        SocketData.autoReconnect = false;
        setState(DisconnectionStates.TRY_AGAIN);
    }

    /// <summary>
    /// Starts reconnecting before the state switch. With no network, setPopupState still shows
    /// NETWORK_OFF instead of RECONNECTING.
    /// </summary>
    public void tryAgainClicked()
    {
        GamePlayUtils.playButtonClickSound();
        MessageHandler.Instance.startAutoReconnect();

        setState(DisconnectionStates.RECONNECTING);
    }

    /// <summary>
    /// Opens settings and stops auto-reconnect without changing the shown state.
    /// </summary>
    public void settingsClicked()
    {
        showLog("~~~~~~~~~~~~~ settingsClicked 1 : BaseController.Instance = " + BaseController.Instance);

        GamePlayUtils.playButtonClickSound();

        showLog("~~~~~~~~~~~~~ settingsClicked 2 : BaseController.Instance = " + BaseController.Instance);


        BaseController.Instance.openSettings();
        SocketData.autoReconnect = false;
    }

    #endregion


    /// <summary>
    /// A repeated state returns early, after the debug line has been written. A new state clears
    /// the loading indicator, marks the game as not connected and hands display to setPopupState
    /// with the current reachability.
    /// </summary>
    public void setState(DisconnectionStates state)
    {
        CommonUtility.debugLog = CLASSNAME + " : setState = " + state + "      previousState = " + currentState;

        if (currentState == state)
            return;

        PopupLayer.Instance.switchGameObj.GetComponent<SwitchGameBg>().ShowLoding(false);

        currentState = state;

        GamePlayUtils.Instance.isNetConnected = false;

        if (Application.internetReachability == NetworkReachability.NotReachable)
            setPopupState(false);
        else
            setPopupState(true);
    }

    /// <summary>
    /// Example: setState(TRY_AGAIN) with no network ends up in NETWORK_OFF. Later, when Update sees
    /// a network, this runs with true, turns NETWORK_OFF into RECONNECTING and starts an
    /// auto-reconnect.
    /// </summary>
    void setPopupState(bool hasNetwork)
    {
        if (!hasNetwork)
        {
            currentState = DisconnectionStates.NETWORK_OFF;
        }
        else if (currentState == DisconnectionStates.NETWORK_OFF)
        {
            currentState = DisconnectionStates.RECONNECTING;
            MessageHandler.Instance.startAutoReconnect();
        }

        // Everything is hidden first so only the chosen state's elements remain visible.
        invisibleEverything();

        switch (currentState)
        {
            case DisconnectionStates.RECONNECTING:
                cancelButton.gameObject.SetActive(true);
                reconnectingHeader.gameObject.SetActive(true);
                reconnectionProgress.SetActive(true);
                SocketData.autoReconnect = true;
                break;

            case DisconnectionStates.TRY_AGAIN:
                retryButton.gameObject.SetActive(true);
                tryAgainMessage.gameObject.SetActive(true);
                disconnectedHeader.gameObject.SetActive(true);
                SocketData.autoReconnect = false;
                break;

            case DisconnectionStates.NETWORK_OFF:
                settingsButton.gameObject.SetActive(true);
                noNetworkMessage.gameObject.SetActive(true);
                disconnectedHeader.gameObject.SetActive(true);
                SocketData.autoReconnect = false;
                break;
        }

        setMyParent();

        gameObject.SetActive(true);
    }

    void invisibleEverything()
    {
        retryButton.gameObject.SetActive(false);
        cancelButton.gameObject.SetActive(false);
        settingsButton.gameObject.SetActive(false);
        tryAgainMessage.gameObject.SetActive(false);
        noNetworkMessage.gameObject.SetActive(false);
        reconnectionProgress.SetActive(false);
        reconnectingHeader.gameObject.SetActive(false);
        disconnectedHeader.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only a popup with no parent is moved under layer3 and hidden; setPopupState activates it
    /// right after.
    /// </summary>
    void setMyParent()
    {
        if (transform.parent == null)
        {
            transform.SetParent(PopupLayer.Instance.layer3, false);
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // networkCheckTime builds up from frame time and resets after each check, so reachability
        // is tested about once per second, and only in NETWORK_OFF.
        if (currentState == DisconnectionStates.NETWORK_OFF)
        {
            networkCheckTime += Time.deltaTime;
            if (networkCheckTime > 1.0f)
            {
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    setPopupState(true);
                }
                networkCheckTime = 0;
            }
        }
    }

    /// <summary>
    /// Going back to INIT lets the next setState with any shown state pass the same-state check.
    /// </summary>
    public void dismiss()
    {
        CommonUtility.debugLog = CLASSNAME + " : Closing Popup";

        invisibleEverything();
        gameObject.SetActive(false);
        currentState = DisconnectionStates.INIT;


        CommonLibrary.SocketData.autoReconnect = true; // for auto relogin in case of disconnection
        GamePlayUtils.Instance.isNetConnected = true; // for disconnection popup case
    }

    void showLog(string msg)
    {
        ParentController.showLog(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }

}
