/*
 * Drives the splash loading screen. On Start it stores the panel size in GameData as landscape
 * screen bounds, then has GameLoader initialize and load common assets followed by Teenpatti
 * assets. progressUpdate maps both stages onto a single bar, moves a star marker along it and
 * picks a message by percent band. Update checks login and common-asset state each frame, either
 * showing a "Logging in..." tip or hiding the loading UI. onSceneLoad sends tracking events and
 * resets two local-storage flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using CommonLibrary;

public class SplashController : ParentController
{

    #region VARIABLES
    
    public GameObject panel;
    const string kProgressLoadingTextFormat = "{0:#.}%";
    const string kLoadingLabel = "Loading";
    const string kDownloadingLabel = "Downloading";
    string[] appLoadingTexts = 
	{"Shuffling Cards", "Adding Awesomeness", "Preparing Your Tables",
	"Stacking Chips", "Connecting to our servers", "Validating your login"};
    
    [SerializeField] 
    Text _loadingTipTxt;

    [SerializeField] 
    Image _progressFillImg;

	[SerializeField]	
	Text _progressLoadingTxt;

    [SerializeField] 
	Image _loadingContainerImg;

	[SerializeField]
	Text _loadingMessagesTxt;

	[SerializeField]
	Text _loadingTxt;

	/// <summary>
	/// Two stages, common assets then game assets. _completedLoadingStep counts finished stages,
	/// and _stepProgress holds each stage's share of the bar (0.5).
	/// </summary>
	const int kLoadingSteps = 2;
	int _completedLoadingStep = 0;
	float _stepProgress = 0.0f;
	
	readonly string CLASSNAME = "SplashController";
	private Tweener _loadingYoyo;
	private Tweener _loadingTip;
	#endregion
	
	#region DELEGATES METHODS

	[SerializeField]
	RectTransform LoadingStars;

	float xpos;

    void Start()
    {
		// The panel's rect size is swapped below when portrait, so WIDTH is always the larger
		// side.
		GameData.TOTAL_SCREEN_WIDTH = (int)(panel.transform as RectTransform).rect.width;
		GameData.TOTAL_SCREEN_HEIGHT = (int)(panel.transform as RectTransform).rect.height;
		if (GameData.TOTAL_SCREEN_WIDTH < GameData.TOTAL_SCREEN_HEIGHT) {
			int temp = GameData.TOTAL_SCREEN_WIDTH;
			GameData.TOTAL_SCREEN_WIDTH = GameData.TOTAL_SCREEN_HEIGHT;
			GameData.TOTAL_SCREEN_HEIGHT = temp;
		}
		// Integer halves centred on zero: a 1280 x 720 panel gives LEFT -640, RIGHT 640, TOP 360,
		// BOTTOM -360.
		GameData.LEFT_END = -GameData.TOTAL_SCREEN_WIDTH / 2;
		GameData.RIGHT_END = GameData.TOTAL_SCREEN_WIDTH / 2;
		GameData.TOP_END = GameData.TOTAL_SCREEN_HEIGHT / 2;
		GameData.BOTTOM_END = -GameData.TOTAL_SCREEN_HEIGHT / 2;

		_loadingTxt.text = string.Empty;
		playLoadingTip("Initializing...");
		_loadingMessagesTxt.text = string.Empty;

		showLoadingContainer();
		_stepProgress = 1.0f / kLoadingSteps;

		// Common assets load only after initialize calls back, and the second stage is chained
		// from onCommonAssetsLoaded.
		GameLoader.Instance.initialize((AssetBundleManifest manifest) =>
		{
			GameLoader.Instance.loadAssetsAsync(GameLoaderConstants.GameAssetCategory.k_eCommonAssets, progressUpdate, (GameLoaderConstants.GameAssetCategory _, GameLoaderConstants.LoadStatus __) =>
			{
				onCommonAssetsLoaded();
			});

			// Endless yoyo that fades the percent label's alpha toward 0.4 and back every 0.5 s.
			_loadingYoyo = DOTween.ToAlpha(() => _progressLoadingTxt.color, (Color x) => _progressLoadingTxt.color = x, 0.4f, 0.5f)
						.SetLoops(-1, LoopType.Yoyo);
		});
    }

	/// <summary>
	/// Resets isMegaBonusNewInfoShown to false on every load of this scene.
	/// </summary>
	public override void onSceneLoad (Dictionary<string, object> loadData)
	{
        base.onSceneLoad(loadData);
        BaseController.Instance.initializeGame();
		trackLoadingAssetsFired();
        //Roll out App Launch related event
        trackAppLoad();

        newURRelated();
        
        LocalStorageUtility.storeLocally("isMegaBonusNewInfoShown", false);
	}

    #region Loading Assets Fired
    void trackLoadingAssetsFired()
	{
		TrackingData data = TrackingData.Instance;
        data.setName("LoadingAssetsFired");
        TrackingUtility.getInstance().trackData(data, TrackingUtility.LOGIN_FAIL_PATH);
	}
    #endregion

    #region UR related
    void newURRelated()
    {
        LocalStorageUtility.storeLocally("DIRECT_URLOBBY", false);
	}
    #endregion
    /// <summary>
    /// The step count is incremented before the second load starts, so that stage's progress begins
    /// at the halfway mark.
    /// </summary>
    public void onCommonAssetsLoaded()
	{
		_completedLoadingStep++;

		GameLoader.Instance.loadAssetsAsync(GameLoaderConstants.GameAssetCategory.k_eTeenpattiAssets, progressUpdate);
	}

    /// <summary>
    /// Download-phase reports return at once; only other action types move the bar.
    /// </summary>
    void progressUpdate(GameLoaderConstants.ProgressActionType actionType, float x)
    {
		if (actionType == GameLoaderConstants.ProgressActionType.k_eDownloading) {
			return;
		}

		// x is progress within the current stage. In the second stage (one step done) with x =
		// 0.6, this gives 0.5 * 1 + 0.6 / 2 = 0.8.
		float progressAmount = (_stepProgress * _completedLoadingStep) + (x / kLoadingSteps);

        if (_progressFillImg != null)
        {
            _progressFillImg.fillAmount = progressAmount;
        }

		// At 0.8 progress the stars sit at x = 259.2 in local units.
		xpos = progressAmount * 324f;
		if (LoadingStars != null) {
			LoadingStars.localPosition = new Vector3(xpos, 0, 0);
		}

		if (actionType == GameLoaderConstants.ProgressActionType.k_eLoading) {
			_loadingTxt.text = kLoadingLabel;
		} else if (actionType == GameLoaderConstants.ProgressActionType.k_eDownloading) {
			_loadingTxt.text = kDownloadingLabel;
		}

		if (_loadingYoyo == null) {
			stopLoadingTip();
		}
		updateLoadingMessage(progressAmount);

    }

	/// <summary>
	/// Bands are (0,20], (20,40], (40,60], (60,80], (80,90] and (90,100]. For example, 0.8 becomes
	/// 80 and shows "Stacking Chips". A value of 0 or above 100 leaves the message empty.
	/// </summary>
	void updateLoadingMessage(float percentVal)
	{
		stopLoadingTip();

		float percent = percentVal * 100f;

        string msgToShow = string.Empty;
        if ((percent > 0) && (percent <= 20))
        {
            msgToShow = appLoadingTexts[0];
        }
        else if ((percent > 20) && (percent <= 40))
        {
            msgToShow = appLoadingTexts[1];
        }
        else if ((percent > 40) && (percent <= 60))
        {
			msgToShow = appLoadingTexts[2];
        }
        else if ((percent > 60) && (percent <= 80))
        {
			msgToShow = appLoadingTexts[3];
        }
        else if ((percent > 80) && (percent <= 90))
        {
			msgToShow = appLoadingTexts[4];
        }
        else if ((percent > 90) && (percent <= 100))
        {
			msgToShow = appLoadingTexts[5];
        }

		showLog("updateLoadingMessage : percentVal = "+percentVal+" : percent = "+percent+" : msgToShow = "+msgToShow);

        _loadingMessagesTxt.text = msgToShow;

	}

	/// <summary>
	/// Clears the tip and shows connectingMsgToDisplay in the message line.
	/// </summary>
	void updateConnectingMessage()
	{
		stopLoadingTip();
		showLog("updateConnectingMessage : _connectingMsgToDisplay = "+connectingMsgToDisplay);
		_loadingMessagesTxt.text = connectingMsgToDisplay;
	}
	
    void showLoadingContainer()
    {
		_loadingContainerImg.gameObject.SetActive(true);
        _progressFillImg.fillAmount = 0.0f;
		LoadingStars.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Kills the percent pulse with completion and nulls it, so later calls from Update skip the
    /// kill.
    /// </summary>
    void hideLoadingContainer()
    {
	    _loadingContainerImg.CrossFadeAlpha(0.0f, 1.0f, true);
		_progressFillImg.CrossFadeAlpha(0.0f, 1.0f, true);
		_loadingContainerImg.gameObject.SetActive(false);

        if (_loadingYoyo != null)
        {
            _loadingYoyo.Kill(true);
            _loadingYoyo = null;
        }
    }

    /// <summary>
    /// Kills the percent-label pulse (completing it) but keeps its reference. A tip pulse starts
    /// only when none is running, so being called every frame from Update doesn't stack tweens.
    /// </summary>
    void playLoadingTip(string tip)
    {
		_loadingTipTxt.text = tip;

		if (_loadingYoyo != null) {
			_loadingYoyo.Kill(true);
		}

		if (_loadingTip == null) {
			_loadingTip = DOTween.ToAlpha(() => _loadingTipTxt.color, (Color x) => _loadingTipTxt.color = x, 0.4f, 0.5f)
						.SetLoops(-1, LoopType.Yoyo);
		}


    }

	/// <summary>
	/// Kills the pulse without completing it, leaving the text at its current alpha. Nulling the
	/// reference lets playLoadingTip start a new pulse.
	/// </summary>
	void stopLoadingTip()
	{
		_loadingTipTxt.text = string.Empty;
		if (_loadingTip != null) {
			_loadingTip.Kill(false);
			_loadingTip = null;
		}
	}

	/// <summary>
	/// Neither branch runs until common assets are loaded. After that, the tip and connecting
	/// message are rewritten every frame until login completes, and from then on the container is
	/// hidden each frame.
	/// </summary>
	void Update()
	{
        base.Update();

		if (LoginHandler.Instance.IsLoginComplete && GameLoader.Instance.HasCommonAssetsLoaded) {
			hideLoadingContainer();
			stopLoadingTip();
        }
		else if (!LoginHandler.Instance.IsLoginComplete && GameLoader.Instance.HasCommonAssetsLoaded) {
			playLoadingTip("Logging in...");
			updateConnectingMessage();
		}
	}

    #region APP LAUNCH RELATED
	/// <summary>
	/// St1 and St2 record a push-notification launch and its reference, or are empty otherwise; St3
	/// carries the device id.
	/// </summary>
	void trackAppLoad()
	{
		TrackingData data = TrackingData.Instance;

		// check for notifications
		if (NativeCall.Instance.isNotifLaunch())
		{
			data.setSt1("PushNotifications");
			data.setSt2("" + NativeCall.Instance.notifRef());
		}
		else
		{
			data.setSt1("" + "");
			data.setSt2("" + "");
		}

		data.setSt3("" + DeviceData.Instance.deviceID);

		data.setName("AppLaunch");
		TrackingUtility.getInstance().trackAction(data);
	}
    
    /// <summary>
    /// Prefixes a 12-hour timestamp with milliseconds, such as "3:07:45:123 PM", and the class
    /// name.
    /// </summary>
    void showLog(string msg)
    {
        ParentController.showLog(DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }
	#endregion

    #endregion

}
