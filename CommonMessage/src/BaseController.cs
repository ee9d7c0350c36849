using System;
using CommonLibrary;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Persistent controller that stays alive across scenes and drives scene switching.
/// </summary>
public class BaseController : MonoBehaviour {
    /// <summary>
    /// Instance of the BaseController class
    /// </summary>
    private static BaseController instance = null;
    public static BaseController Instance {
        get { return instance; }
    }

    /// <summary>
    /// States of the scene we are currently in
    /// </summary>
    private enum SceneState {
        RESET,
        PRELOAD,
        LOAD,
        UNLOAD,
        POSTLOAD,
        READY,
        RUN,
        COUNT
    }

    /// <summary>
    /// Switches the scene, from current scene to the given scene
    /// </summary>
    /// <param name="nextSceneIndex">The next scene index you ned to move to</param>
    /// <param name="loadData">The data you want to send to scene</param>
    public static void SwitchScene(short nextSceneIndex, Dictionary<string, object> loadData = null) {
        // With no network the request is dropped silently, and popups and load data stay as they
        // were.
        if(!GamePlayUtils.Instance.isNetConnected)
            return;
        
        // Messages are queued from here until the new scene takes over, so handlers from the old
        // scene do not receive them mid-switch.
        MessageHandler.Instance.queueSceneChangeMessages = true;

		GamePlayUtils.Instance.removeAllPopups();
        if (instance != null) {
            if(loadData == null)
                loadData = new Dictionary<string, object>();
            
            // This overwrites any caller-supplied "PrevSceneIndex". On the very first switch the
            // value is -1.
            loadData["PrevSceneIndex"] = instance.currSceneIndex;
            instance.sceneLoadData = loadData;


            // A repeat request for the current scene never reaches the state machine, because
            // nextSceneIndex would equal currSceneIndex and UpdateSceneRun would not reset. The
            // scene is reloaded directly and onSceneLoad is called a short delay after that reload
            // completes instead of from the postload step.
            if (instance.currSceneIndex != nextSceneIndex) //if switc request scene is the same as current scene we dont need to move to the scene. 
                instance.nextSceneIndex = nextSceneIndex;
            else {
                // This load bypasses sceneLoadTask, so the state machine stays in RUN throughout.
                AsyncOperation reloadTask = SceneManager.LoadSceneAsync(nextSceneIndex);
                //execute 0.1 second after the reload has completed
                reloadTask.completed += (operation) => instance.StartCoroutine(ParentController.Instance.ExecuteAfterTime(0.1f, (parameters) => {
					ParentController.Instance.onSceneLoad(instance.sceneLoadData);
                }));
            }
        }
    }

    /// <summary>
    /// Delegate for Update methods.
    /// </summary>
    private delegate void UpdateDelegate();

    /// <summary>
    /// Variables used by the game and hold the necessary objects and data
    /// </summary>
    private AsyncOperation resourceUnloadTask;   

	/// <summary>
	/// The scene load task for managing scene loading process
	/// </summary>
    private AsyncOperation sceneLoadTask;
    /// <summary>
    /// The pause time for managing Pause Setup
    /// </summary>
    private DateTime pauseTime;
	/// <summary>
	/// The array of update delegate for Unity update loop.
	/// </summary>
    private UpdateDelegate[] updateDelegates;
    /// <summary>
	/// Classname to be used during debugging
	/// </summary>
    private readonly string CLASSNAME;
	/// <summary>
	/// Dictionary to have the scene load data for scene managing.
	/// </summary>
    private Dictionary<string, object> sceneLoadData;
    /// <summary>
    /// The current scene state.
    /// </summary>
    private SceneState sceneState;
	/// <summary>
	/// The current scene index for now to be use during tracking.
	/// </summary>
	private short currSceneIndex = -1;

    public short currentSceneIndex {
        get { return currSceneIndex;}
    }
	/// <summary>
	/// The next scene index for now to be use during tracking.
	/// </summary>
    private short nextSceneIndex = -1;

    // This is the text that holds the initialising text that pulses. We use this due to the game loading delay where we open a game faster
    [SerializeField]
    private Text _initializingText;
    private Tweener _initializingYoyo; // This is the tween variable holding the tween animation for the pulsing text

    private bool trackedWebCollector = false;

    public BaseController() {
        CLASSNAME = GetType().Name;
    }

    protected void Awake() {
        DontDestroyOnLoad(gameObject);
        instance = this;
        // The array is sized by COUNT and indexed by the enum value, so every state placed before
        // COUNT needs a handler here or Update skips it.
        updateDelegates = new UpdateDelegate[(int)SceneState.COUNT];
        updateDelegates[(int)SceneState.RESET] = UpdateSceneReset;
        updateDelegates[(int)SceneState.PRELOAD] = UpdateScenePreload;
        updateDelegates[(int)SceneState.LOAD] = UpdateSceneLoad;
        updateDelegates[(int)SceneState.UNLOAD] = UpdateSceneUnload;
        updateDelegates[(int)SceneState.POSTLOAD] = UpdateScenePostload;
        updateDelegates[(int)SceneState.READY] = UpdateSceneReady;
        updateDelegates[(int)SceneState.RUN] = UpdateSceneRun;


        // Scene 1 is queued as the first scene. RESET then walks through PRELOAD and LOAD to it on
        // the first Update frames.
        nextSceneIndex = 1;
        sceneState = SceneState.RESET;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // This is written on every Awake, so it marks that a launch happened, not that it was the
        // first one.
        LocalStorageUtility.storeLocally("ZAPR_FIRSTLAUNCH", true); //< create first launch property
    }

    // Use this for initialization
    void Start() {
        Input.multiTouchEnabled = false;

        // This pulses alpha between its current value and 0.4 every 0.5 s. A loop count of -1
        // repeats it until the tween is killed.
        _initializingYoyo = _initializingText.DOFade(0.4f, 0.5f).SetLoops(-1, LoopType.Yoyo);
	}
	/// <summary>
	/// Call Game Initialize Systems.
	/// </summary>
    public void initializeGame() {
        NativeCall.Instance.initEngineCallBackSystem();
        CommonData.IMAGE_LOAD_URL = "assets.cardgame.example";

        DOTween.Init();

        FacebookConnection.Instance.initializeSDK(LoginHandler.Instance);

        InfoFromDevice.setDeviceDetails();

        //get device details from native
        NativeCall.Instance.getDeviceDetails();

        GameData.Instance.sessionId = NativeCall.Instance.getSessionID();
        TrackingUtility.setSessionID(GameData.Instance.sessionId);

        showLog("initializeGame : GameData.Instance.sessionId = " + GameData.Instance.sessionId);

        //Prepare and send web collector
        sendWebCollector();

        setupServer(null);
        NativeCall.Instance.SetBundleVersionCode();
    }

    /// <summary>
    /// Sets up the webcollector here and tracks the launch event.
    /// This is only done once on game initialization.
    /// </summary>
    private void sendWebCollector() {
        // The launch event is sent at most once per controller instance, even if initializeGame
        // runs again.
        if(trackedWebCollector)
            return;
        
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("gt", "2");
        data.Add("did", DeviceData.Instance.deviceID);
        data.Add("sid", GameData.Instance.sessionId);

        Dictionary<string, string> queries = GameData.Instance.urlQueries;

        int launchType = 0;
        if (NativeCall.Instance.isNotifLaunch()) {
            launchType = 1;
        }
        // A notification with this code also sends the user to the store page, before the launch
        // is tracked.
        if (NativeCall.Instance.notiCode().Equals("gpredirect_1")) {
            gpRedirect();
        }

        // This becomes "1" for a notification launch and "0" otherwise.
        data.Add("lflags", launchType+string.Empty);
        data.Add("nid", NativeCall.Instance.notifRef());
        data.Add("make", DeviceData.Instance.manufacturer);
        data.Add("model", DeviceData.Instance.model);
        data.Add("pf", DeviceData.Instance.platform);
        data.Add("ver", DeviceData.Instance.osVersion);
        // This is the screen size at launch, for example "1080x1920".
        data.Add("res", Screen.width+"x"+Screen.height);
        data.Add("conn", DeviceData.Instance.connectionType);
        data.Add("carrier", DeviceData.Instance.networkOperator);
        data.Add("location", DeviceData.Instance.latitude + "," + DeviceData.Instance.longitude);
        try {
            data.Add("appver", Application.version);
        } catch (Exception) {
        }
        data.Add("instsrc", Application.identifier);
        data.Add("city", DeviceData.Instance.cityName);

        TrackingUtility.instance.trackData(data, TrackingUtility.LAUNCH);
        trackedWebCollector = true;
    }

    /// <summary>
    /// Sets up the production server or testing server depending
    /// on whether the device is testing device or not.
    /// </summary>
    public void setupServer(string serverparameter) {
        // Every branch below copies exactly these keys. A key missing from the chosen source
        // throws KeyNotFoundException and stops setup.
        int COUNT = GameConstants.AVAILABLE_CONFIGURATIONS.Length;
        Dictionary<string, string> defaultConfig = GameData.Instance.getProductionConfig();
        Dictionary<string, string> currConfig = new Dictionary<string, string>();

        //If its not testing device overwrite everything
        if(!GameData.Instance.isTestingDevice) {
            for(int i = 0; i < COUNT; i++) {
                string key = GameConstants.AVAILABLE_CONFIGURATIONS[i];
                currConfig[key] = defaultConfig[key];
            }
        } else {
            Dictionary<string, string> queries = GameData.Instance.urlQueries;
            if(queries != null && queries.ContainsKey("server")) {
                //if the server is empty use defaults
                if(queries["server"].Length <= 0) {
                    for(int i = 0; i < COUNT; i++) {
                        string key = GameConstants.AVAILABLE_CONFIGURATIONS[i];
                        currConfig[key] = defaultConfig[key];
                    }
                } else { //else start building the configuration object
                    for(int i = 0; i < COUNT; i++) {
                        string key = GameConstants.AVAILABLE_CONFIGURATIONS[i];
                        currConfig[key] = queries[key];
                    }
                }
            } else {
                //Check if local value is valid or empty
                if(LocalStorageUtility.getConfig("server").Length <= 0) {
                    for(int i = 0; i < COUNT; i++) {
                        string key = GameConstants.AVAILABLE_CONFIGURATIONS[i];
                        currConfig[key] = defaultConfig[key];
                    }
                } else {
                    //else start building the configuration object
                    for(int i = 0; i < COUNT; i++) {
                        string key = GameConstants.AVAILABLE_CONFIGURATIONS[i];
                        currConfig[key] = LocalStorageUtility.getConfig(key);
                    }
                }
            }
        }

        try {
            // The automation override is applied only when the native flag is set. An argument
            // passed here wins over the stored value and is also persisted for later launches. Any
            // exception leaves the config as already built.
            if(NativeCall.Instance.getAutomationVariable()) {
                string serverParameter = LocalStorageUtility.getStringValue("serverparameter");
                if(serverParameter != null && serverParameter.Length > 0) {
                    currConfig["server"] = serverParameter;
                }

                if(serverparameter != null) {
                    currConfig["server"] = serverparameter;
                    LocalStorageUtility.storeLocally("serverparameter", serverparameter);
                }
            }

        } catch (Exception) {
        }

        //Check if testing device and assign the configurations
        GameData.Instance.isProductionServer = currConfig["server"].Equals(defaultConfig["server"]);
        GameData.Instance.setCurrentConfig(currConfig);
		
		TrackingUtility.setBaseURL(currConfig["webCollectorURL"]);

		// The server counts as production only when it matches the production "server" string
		// exactly. Production then disables all Unity logging and clears the stored overrides. Any
		// other server gets its config saved, so the next launch reuses it.
		if(GameData.Instance.isProductionServer) {
            //turn off logs
            Debug.unityLogger.logEnabled = false;
            for(int i = 0; i < COUNT; i++) {
                LocalStorageUtility.clearConfig(GameConstants.AVAILABLE_CONFIGURATIONS[i]);
            }
        } else {
            NativeCall.Instance.showToast("Connecting to : "+currConfig["server"]);
            for(int i = 0; i < COUNT; i++) {
                string key = GameConstants.AVAILABLE_CONFIGURATIONS[i];
                LocalStorageUtility.saveConfig(key, currConfig[key]);
            } 
        }
    }

    /// <summary>
    /// Unity Update Function
    /// </summary>
    protected void Update() {
		// Runs the handler for the current scene state once per frame. Most handlers only advance
		// the state, so a full switch takes several frames.
		if(updateDelegates != null && updateDelegates[(int)sceneState] != null) {
			updateDelegates[(int)sceneState]();
        }

        LoginHandler.Instance.Update();

    }
    protected void LateUpdate()
    {

        MessageHandler.Instance.Update();
    }
    /// <summary>
	/// Manage the paused situation
	/// </summary>
	/// <param name="pauseStatus">Flag for if the application is paused.</param>
	private void OnApplicationPause(bool pauseStatus) {
        GameData.Instance.isGamePaused = pauseStatus;

		try {

			if(!pauseStatus) {
	            // This is the time spent in the background. It uses local time, so a clock change
	            // while paused skews the result.
	            double totalMiliSec = (DateTime.Now - pauseTime).TotalMilliseconds;
	            //Users comes from pause, meaning incomming from background to foreground
	            ParentController.Instance.onAppResume((long)totalMiliSec);
	        } else {
	            pauseTime = DateTime.Now;
	            //Users is going to background and gets paused
	            ParentController.Instance.onAppPause();
	        }

		} catch (Exception) {
		}
		
        // This is set after the pause callbacks so that messages are queued only once the app is
        // marked paused.
        MessageHandler.Instance.queueMessagesOnPause = pauseStatus;
    }

    /// <summary>
    /// Manage the destroy situation
    /// </summary>
    protected void OnDestroy() {
		if(updateDelegates != null) {
			for(int i = 0; i < (int)SceneState.COUNT; i++) {
				updateDelegates[i] = null;
			}

			updateDelegates = null;
		}

        // Shared singletons are cleared along with this controller, because it is the only object
        // kept across scenes.
        GameData.Instance.clearData();
        LoginFlowUtil.Instance.clearData();
        UserData.Instance.clearData();
        GamePlayUtils.Instance.clearData();
        MessageHandler.Instance.clearData();
        SocketConnection.Instance.OnDestroy();

        if (instance == this) instance = null;
    }

    private void UpdateSceneReset() {
		// Collects garbage left by the previous scene before the next load starts.
		GC.Collect();

		sceneState = SceneState.PRELOAD;
	}

    private void UpdateScenePreload() {
        sceneLoadTask = SceneManager.LoadSceneAsync(nextSceneIndex);
        sceneState = SceneState.LOAD;
    }

    private void UpdateSceneLoad() {
        // Waits until the async load reports done, which means the new scene is active.
        if (sceneLoadTask.isDone) {
            sceneState = SceneState.UNLOAD;
        }
    }

    private void UpdateSceneUnload() {
        sceneState = SceneState.POSTLOAD;
    }

    private void UpdateScenePostload() {
        // The current index is updated before onSceneLoad, so handlers already see the new scene.
        currSceneIndex = (short)SceneManager.GetActiveScene().buildIndex;

        sceneState = SceneState.READY;
		
		ParentController.Instance.onSceneLoad(sceneLoadData);
    }

    private void UpdateSceneReady() {
        sceneState = SceneState.RUN;
    }

    private void UpdateSceneRun() {
        // SwitchScene only sets nextSceneIndex. This check starts the next cycle.
        if (this.currSceneIndex != nextSceneIndex) {
            sceneState = SceneState.RESET;
        }
    }

    public void showToast(string message) {
    }

    public void openSettings() {
        showLog("~~~~~~~~~~~~~ openSettings : NativeCall.Instance = "+NativeCall.Instance);
        NativeCall.Instance.openSettings();
    }

    private void showLog(string msg) {
        ParentController.showLog(DateTime.Now.ToString("h:mm:ss:fff tt")+" : "+CLASSNAME+" : "+msg);
    }

    public void showCustomPermissinWindow() {
        if (Application.platform == RuntimePlatform.Android) {
            // This is one day in seconds (86400). The prompt shows when no cool-off time is stored
            // (value at or below 0) or when more than a day has passed since the stored time.
            int oneDay = 1 * 24 * 60 * 60;
            int lastCoolOffTime = LocalStorageUtility.getIntValue("STORAGEPERMISSIONCOOLOFF");
            DateTime UTCRefrenceDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // These are seconds since the Unix epoch, cast to int.
            int currentUTCTime = (int)(DateTime.UtcNow - UTCRefrenceDate).TotalSeconds;
            if (!NativeCall.Instance.checkPermission("storage")) {
                //  permission not available
                if ((currentUTCTime - lastCoolOffTime) > oneDay || lastCoolOffTime <= 0) {
                    trackStoragePermission();
                    ParentController.Instance.showCustomPermissionWindow();
                }
            }
        }
    }

    // Track Storage permission
    private void trackStoragePermission() {
        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("Permissions");
        trackingData.setSt2("Custom");
        trackingData.setSt3("Storage");
        trackingData.setName("PermissionRequested");
        trackingData.setValue(string.Empty);
        TrackingUtility.getInstance().trackAction(trackingData);
    }

    public bool isInGameScene {
        get {
            // Scenes 5, 7 and 9 are the game tables, matching the game-scene labels in
            // FBSigninGrp.
            return (currentSceneIndex == GameConstants.UTP_GAME_SCENE || currentSceneIndex == GameConstants.UR_GAME_SCENE || currentSceneIndex == GameConstants.POKER_GAME_SCENE)  ? true : false;
        }
    }

    public void ShowOutOfChips() {
        // The popup opens after a 0.5 s delay.
        Invoke("ShowOutOfChipsInParentController", 0.5f);
    }

    private void ShowOutOfChipsInParentController() {
        ParentController.Instance.showNotEnoughChipsPopup();
    }

    private void gpRedirect() {
        string packagenameApp = Application.identifier;
        try {
            // OpenURL reports no failure for an unhandled scheme, so the web fallback runs only if
            // an exception is thrown.
            Application.OpenURL("market://details?id=" + packagenameApp);
        } catch (Exception) {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + packagenameApp);
        }
    }
}
