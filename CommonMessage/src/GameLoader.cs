/*
 * Loads groups of prefabs for asset categories (shared assets, each card game, each game's help)
 * through AssetBundleManager, as a single MonoBehaviour instance. Each category is read either
 * from the local "AssetBundles/Android" directory or from a remote URL. Callers go through
 * loadAssetsAsync or loadGameAssetsAsync, which set the bundle source and hand the category's
 * prefab list to _loadGameObjects. That method records progress in _loadStatusMap under the group
 * name, stamps a start time, and forwards progress to the caller and the loading screen. Attempted
 * and completed downloads are saved to PlayerPrefs and sent to tracking; failures arrive through
 * the callbacks that Awake registers, so Awake must run before any load.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameLoader : Loader
{
    /// <summary>
    /// Assigned in the Inspector; its ContentView receives the progress and completion updates
    /// shown to the player, and cancelDownload hides it.
    /// </summary>
    [SerializeField]
    private AssetLoadingScreen _loadingScreen;
    private GameObject _cachedObject;

    protected GameLoaderConstants _loaderConst = new GameLoaderConstants();

    /// <summary>
    /// Receives each download failure from the error callback registered in Awake, together with
    /// the failing category.
    /// </summary>
    protected LoaderExceptionHandlers _exHandlers = new LoaderExceptionHandlers();
    /// <summary>
    /// Keyed by group name from getAssetGroupName, not by category. It moves to k_eLoading when a
    /// load starts, then to k_eLoaded or k_ePartiallyLoaded when it ends, and back to k_eNotLoaded
    /// on failure, cancel or unload; a missing key counts as not loaded.
    /// </summary>
    protected Dictionary<string, GameLoaderConstants.LoadStatus> _loadStatusMap = new Dictionary<string, GameLoaderConstants.LoadStatus>();
    /// <summary>
    /// Start time of the latest load per category. The failure, completion-tracking and cancel
    /// paths read it with the indexer, so they need a load of that category to have started, or a
    /// KeyNotFoundException is thrown.
    /// </summary>
    protected Dictionary<GameLoaderConstants.GameAssetCategory, float> _downloadStartTimes = new Dictionary<GameLoaderConstants.GameAssetCategory, float>();
    /// <summary>
    /// Filled by _loadGameObjects only when the caller passes a progress action, so that Awake's
    /// download-progress callback can reach that caller; the entry is removed when the load
    /// finishes.
    /// </summary>
    protected Dictionary<GameLoaderConstants.GameAssetCategory, Action<GameLoaderConstants.ProgressActionType, float>> _progressNotificationMap = new Dictionary<GameLoaderConstants.GameAssetCategory, Action<GameLoaderConstants.ProgressActionType, float>>();
    private short _loadedGameId = -1;

    /// <summary>
    /// Set by the first instance to run Awake; stays null until then.
    /// </summary>
    private static GameLoader _instance = null;

    public static GameLoader Instance
    {
        get
        {
            return _instance;
        }

        set
        {
        }
    }

    /// <summary>
    /// True only when both the common group and the Teenpatti group are exactly k_eLoaded; for
    /// example, common loaded with Teenpatti k_ePartiallyLoaded gives false, and so does a group
    /// that was never requested.
    /// </summary>
    public bool HasCommonAssetsLoaded
    {
        get
        {
            GameLoaderConstants.LoadStatus commonStatus = GameLoaderConstants.LoadStatus.k_eNotLoaded;
            GameLoaderConstants.LoadStatus teenpattiStatus = GameLoaderConstants.LoadStatus.k_eNotLoaded;
            var commonLoaded = _loadStatusMap.TryGetValue(_loaderConst.getAssetGroupName(GameLoaderConstants.GameAssetCategory.k_eCommonAssets), out commonStatus);
            var teenpattiLoaded = _loadStatusMap.TryGetValue(_loaderConst.getAssetGroupName(GameLoaderConstants.GameAssetCategory.k_eTeenpattiAssets), out teenpattiStatus);
            return commonLoaded && (commonStatus == GameLoaderConstants.LoadStatus.k_eLoaded) && teenpattiLoaded && (teenpattiStatus == GameLoaderConstants.LoadStatus.k_eLoaded);
        }

        set
        {
        }
    }

    /// <summary>
    /// The first instance claims the singleton and registers a download-progress callback and an
    /// error callback with AssetBundleManager. Any later instance removes only this component, not
    /// its GameObject.
    /// </summary>
    private void Awake()
    {
        if (null == _instance)
        {
            _instance = this;

            AssetBundles.AssetBundleManager.RegisterCallbacks(
            (x, y, z) =>
            {
                GameLoaderConstants.ProgressActionType actionType = GameLoaderConstants.ProgressActionType.k_eDownloading;

                // x is used as a group name here and is turned back into its category.
                GameLoaderConstants.GameAssetCategory category = _loaderConst.getAssetCategory(x);
                // Packaged categories come from the local directory, so no download progress is
                // forwarded for them.
                if (_loaderConst.isAssetBundlePackaged(category))
                    return;

                Action<GameLoaderConstants.ProgressActionType, float> action;
                if (_progressNotificationMap.TryGetValue(category, out action))
                {
                    // The caller's action gets y as a k_eDownloading update, which is separate
                    // from the k_eLoading updates that _loadGameObjects sends.
                    action(GameLoaderConstants.ProgressActionType.k_eDownloading, y);
                }
                if (_loaderConst.shouldShowProgressPopup(category))
                {
                    _loadingScreen.ContentView.setProgress(category, actionType, _loaderConst.getLoadingMessage(actionType, category), y,z);
                }
            },
            (x) =>
            {
                // Error callback: x is the failing group name and serves directly as the
                // _loadStatusMap key.
                PopupLayer.Instance.enableAssetLoading = false;
                _loadingScreen.ContentView.onCompleteLoading(_loaderConst.getAssetCategory(x));
                // Resetting to not loaded makes the next load request try again instead of taking
                // the already-loaded shortcut.
                _loadStatusMap[x] = GameLoaderConstants.LoadStatus.k_eNotLoaded;
                clearPendingLoads(x);
                var trackingData = TrackingData.Instance;
				trackingData.setSt1 (string.Format ("{0}", AssetBundles.AssetBundleManager.GetAssetSize(x)));
				trackingData.setSt2 (string.Format ("{0}", AssetBundles.AssetBundleManager.GetDownloadedAssetSize(x)));
                trackingData.setSt3(x);
                trackingData.setName("AssetsFailed");
                // Elapsed time in whole milliseconds; a download started at 10.0 s that fails at
                // 12.5 s gives "2500".
                trackingData.setValue(Mathf.RoundToInt((Time.realtimeSinceStartup - _downloadStartTimes[ _loaderConst.getAssetCategory(x) ]) * 1000).ToString());
				// The handler is chosen by the category derived from the group name.
				_exHandlers.handleException (_loaderConst.getAssetCategory(x), new Exception(string.Format("Error downloading {0}",x)));
            }
            );
        }
        else
            DestroyImmediate(this);
    }

    /// <summary>
    /// Points AssetBundleManager at the local directory before passing onManifestLoaded on to the
    /// base Loader's initialize.
    /// </summary>
    public override void initialize(Action<AssetBundleManifest> onManifestLoaded = null)
    {
        AssetBundles.AssetBundleManager.SetSourceAssetBundleDirectory("AssetBundles/Android");
        base.initialize (onManifestLoaded);
    }

    /// <summary>
    /// Packaged categories read from the local directory; all others read from a remote URL.
    /// </summary>
    private void SetSourcePath(GameLoaderConstants.GameAssetCategory category)
    {
        if (_loaderConst.isAssetBundlePackaged(category))
        {
            AssetBundles.AssetBundleManager.SetSourceAssetBundleDirectory("AssetBundles/Android");
        }
        else
        {
            // The launch configuration's asset address when it gives one, else the loader's own.
            string url = GameData.Instance.getCurrentConfig(GameConstants.ASSET_BUNDLE_URL);
            AssetBundles.AssetBundleManager.SetSourceAssetBundleURL(url.Length > 0 ? url : _loaderConst.kAssetBundleURL);
        }
    }

    /// <summary>
    /// The default URL is set first so that any category not overridden below starts from the
    /// loader's own address. Help categories then choose local or remote through SetSourcePath,
    /// while common and game categories always use the local directory. An unknown category throws
    /// before any state changes.
    /// </summary>
    public void loadAssetsAsync(GameLoaderConstants.GameAssetCategory category, Action<GameLoaderConstants.ProgressActionType, float> progressAction, Action<GameLoaderConstants.GameAssetCategory, GameLoaderConstants.LoadStatus> completeAction = null)
    {
        AssetBundles.AssetBundleManager.SetSourceAssetBundleURL(_loaderConst.kAssetBundleURL);
        switch (category)
        {
            case GameLoaderConstants.GameAssetCategory.k_eRummyHelpAssets:
                SetSourcePath(category);
                _loadGameObjects(category,_loaderConst.HelpRummyPrefabList, progressAction, completeAction);
                break;
            case GameLoaderConstants.GameAssetCategory.k_eTeenpattiHelpAssets:
                SetSourcePath(category);
                _loadGameObjects(category, _loaderConst.HelpTeenpattiPrefabList, progressAction, completeAction);
                break;
            case GameLoaderConstants.GameAssetCategory.k_ePokerHelpAssets:
                SetSourcePath(category);
                _loadGameObjects(category, _loaderConst.HelpPokerPrefabList, progressAction, completeAction);
                break;
            case GameLoaderConstants.GameAssetCategory.k_eCommonAssets:
                AssetBundles.AssetBundleManager.SetSourceAssetBundleDirectory("AssetBundles/Android");
                _loadGameObjects(category, _loaderConst.CommonPrefabList, progressAction, completeAction);
                break;
            case GameLoaderConstants.GameAssetCategory.k_ePokerAssets:
                loadPokerAssetBundleAsync(progressAction, completeAction);
                break;
            case GameLoaderConstants.GameAssetCategory.k_eRummyAssets:
                loadRummyAssetBundleAsync(progressAction, completeAction);
                break;
            case GameLoaderConstants.GameAssetCategory.k_eTeenpattiAssets:
                AssetBundles.AssetBundleManager.SetSourceAssetBundleDirectory("AssetBundles/Android");
                loadTeenpattiAssetBundleAsync(progressAction, completeAction);
                break;
            default:
                throw new Exception("Error ! Asset Category not known to GameLoader::loadAssetsAsync");

        }
    }

    /// <summary>
    /// Unlike loadAssetsAsync, these calls pass no progress action, so nothing is stored in
    /// _progressNotificationMap for these loads. Any other id throws.
    /// </summary>
    public void loadGameAssetsAsync(short gameId, Action<GameLoaderConstants.GameAssetCategory, GameLoaderConstants.LoadStatus> completeAction = null)
    {
        // Game ids 1, 2 and 3 map to Teenpatti, Rummy and Poker; Twenty-Nine (5) uses the Rummy
        // cards. These loads report no progress.
        switch (gameId)
        {
            case 1:
                loadTeenpattiAssetBundleAsync(null, completeAction);
                break;
            case 2:
            case GameConstants.TWENTYNINE_GAME_ID:
                loadRummyAssetBundleAsync(null, completeAction);
                break;
            case 3:
                loadPokerAssetBundleAsync(null, completeAction);
                break;
            default:
                throw new Exception("Error ! Game not known to GameLoader::loadGameAssetsAsync");
        }
    }

    /// <summary>
    /// The Rummy, Teenpatti and Poker helpers differ only in category and prefab list; each one
    /// resets the source to the local directory first.
    /// </summary>
    private void loadRummyAssetBundleAsync(Action<GameLoaderConstants.ProgressActionType, float> progressAction, Action<GameLoaderConstants.GameAssetCategory, GameLoaderConstants.LoadStatus> CompleteAction = null)
    {
        AssetBundles.AssetBundleManager.SetSourceAssetBundleDirectory("AssetBundles/Android");
        _loadGameObjects(GameLoaderConstants.GameAssetCategory.k_eRummyAssets, _loaderConst.RummyPrefabList, progressAction, CompleteAction);
    }

    private void loadTeenpattiAssetBundleAsync(Action<GameLoaderConstants.ProgressActionType, float> progressAction, Action<GameLoaderConstants.GameAssetCategory, GameLoaderConstants.LoadStatus> CompleteAction = null)
    {
        AssetBundles.AssetBundleManager.SetSourceAssetBundleDirectory("AssetBundles/Android");
        _loadGameObjects(GameLoaderConstants.GameAssetCategory.k_eTeenpattiAssets, _loaderConst.TeenpattiPrefabList, progressAction, CompleteAction);
    }

    private void loadPokerAssetBundleAsync(Action<GameLoaderConstants.ProgressActionType, float> progressAction, Action<GameLoaderConstants.GameAssetCategory, GameLoaderConstants.LoadStatus> CompleteAction = null)
    {
        AssetBundles.AssetBundleManager.SetSourceAssetBundleDirectory("AssetBundles/Android");
        _loadGameObjects(GameLoaderConstants.GameAssetCategory.k_ePokerAssets, _loaderConst.PokerPrefabList, progressAction, CompleteAction);
    }

    private void unloadAssets(short gameId)
    {
        _loadedGameId = gameId;
    }

    /// <summary>
    /// Hands the prefab list to the base loader's unload and marks the group not loaded, so a later
    /// request loads it again.
    /// </summary>
    private void _unloadAssets(string group, List<string> prefabList)
    {
        unloadGameObjectsAsync(group, prefabList);
        _loadStatusMap[group] = GameLoaderConstants.LoadStatus.k_eNotLoaded;
    }

    private void showProgress(GameLoaderConstants.ProgressActionType actionType, GameLoaderConstants.GameAssetCategory category)
    {
        if (!_loaderConst.shouldShowProgressPopup(category))
            return;
    }

    /// <summary>
    /// Central load path shared by every category; the group name from getAssetGroupName keys both
    /// the status map and the base loader's callbacks.
    /// </summary>
    private void _loadGameObjects(GameLoaderConstants.GameAssetCategory category, List<string> prefabs, Action<GameLoaderConstants.ProgressActionType, float> progressAction, Action<GameLoaderConstants.GameAssetCategory, GameLoaderConstants.LoadStatus> completeAction = null)
    {
        GameLoaderConstants.LoadStatus status = GameLoaderConstants.LoadStatus.k_eNotLoaded;
        GameLoaderConstants.ProgressActionType progressType = GameLoaderConstants.ProgressActionType.k_eLoading;
        string group = _loaderConst.getAssetGroupName(category);
        // Shortcut for a group that is already k_eLoaded: progress 1 and k_eLoaded are reported at
        // once, with no tracking and no loading screen. A group that is k_eLoading or
        // k_ePartiallyLoaded goes through the full load again.
        if ( _loadStatusMap.TryGetValue(group, out status) && status == GameLoaderConstants.LoadStatus.k_eLoaded)
        {
            if (progressAction != null) progressAction(progressType, 1f);
            if (completeAction != null) completeAction(category, GameLoaderConstants.LoadStatus.k_eLoaded);
            return;
        }

        // Runs before the start time is stamped. This is fine because the attempted branch of
        // updateDownloadPrefsStatus does not read _downloadStartTimes.
        updateDownloadPrefsStatus(category, GameLoaderConstants.DownloadPrefStatus.k_eDownloadAttempted);
        _loadStatusMap[group] = GameLoaderConstants.LoadStatus.k_eLoading;
        // Read later for the elapsed-time values in completion, failure and cancel tracking.
        _downloadStartTimes[category] = Time.realtimeSinceStartup;
        if (progressAction != null)
        {
            _progressNotificationMap[category] = progressAction;
        }

        if (_loaderConst.shouldShowProgressPopup(category))
        {
            GameLoaderConstants.ProgressActionType actionType = GameLoaderConstants.ProgressActionType.k_eLoading;
            // The preference was set to attempted just above, so a category that is not packaged
            // is shown as downloading here.
            if (!_loaderConst.isAssetBundlePackaged(category) && (getDownloadPrefsStatus(category) == GameLoaderConstants.DownloadPrefStatus.k_eDownloadNotAttempted || getDownloadPrefsStatus(category)==GameLoaderConstants.DownloadPrefStatus.k_eDownloadAttempted))
                actionType = GameLoaderConstants.ProgressActionType.k_eDownloading;

            // The loading screen is set up, reset for this category and started at zero before the
            // load begins.
            _loadingScreen.setup();
            PopupLayer.Instance.enableAssetLoading = true;
            _loadingScreen.ContentView.resetDownloadMetric(category);
            _loadingScreen.ContentView.setProgress(category, actionType, _loaderConst.getLoadingMessage(actionType, category), 0, 0);
        }

        // Captured by the callbacks below; it counts every prefab that reports a false result.
        int failures = 0;
        loadGameObjectsAsync(group, prefabs,
               (string name, bool result) =>
               {
                   if (result == true)
                   {
                       return;
                   }
                   ++failures;
               },
               (string name) =>
               {
                   PopupLayer.Instance.enableAssetLoading = false;
                   if (failures == 0)
                       _loadStatusMap[name] = GameLoaderConstants.LoadStatus.k_eLoaded;
                   else
                       _loadStatusMap[name] = GameLoaderConstants.LoadStatus.k_ePartiallyLoaded;

                   Action<GameLoaderConstants.ProgressActionType, float> action;
                   if (_progressNotificationMap.TryGetValue(category, out action))
                   {
                       // Removed so that download events arriving after completion no longer reach
                       // this caller's action.
                       _progressNotificationMap.Remove(category);
                   }
                   // completeAction runs before the loading screen closes and before the completed
                   // preference is written. During the callback, getDownloadPrefsStatus therefore
                   // still returns attempted.
                   if (completeAction != null) completeAction(category, _loadStatusMap[name]);
                   if (null != _loadingScreen.ContentView)
                       _loadingScreen.ContentView.onCompleteLoading(category);
                   updateDownloadPrefsStatus(category, GameLoaderConstants.DownloadPrefStatus.k_eDownloadCompleted);
               },
               (float x) =>
               {
                   if (_loaderConst.shouldShowProgressPopup(category))
                   {
                       _loadingScreen.ContentView.setProgress(category, progressType, string.Format("{1}", x * 100, _loaderConst.getLoadingMessage(progressType, category)), x, 0);
                   }

                   // Forwards x to the caller as a k_eLoading update.
                   if (progressAction != null) progressAction(GameLoaderConstants.ProgressActionType.k_eLoading, x);
               }
               );
    }

    /// <summary>
    /// Saves the status as an int and sends tracking only for categories that show the progress
    /// popup. The stored value is read before it is overwritten below, so order matters.
    /// </summary>
    private void updateDownloadPrefsStatus(GameLoaderConstants.GameAssetCategory category, GameLoaderConstants.DownloadPrefStatus status)
    {
        int statusVal = (int)status;
        string groupName = _loaderConst.getAssetGroupName(category);
        if (_loaderConst.shouldShowProgressPopup(category))
        {
            if (status == GameLoaderConstants.DownloadPrefStatus.k_eDownloadAttempted)
            {
                // A group whose stored status is already completed sends no "AssetsStarted" event
                // when it is loaded again.
                if (getDownloadPrefsStatus(category) != GameLoaderConstants.DownloadPrefStatus.k_eDownloadCompleted)
                {
					//track download started
                    var trackingData = TrackingData.Instance;
                    trackingData.setSt1(string.Format("{0}", AssetBundles.AssetBundleManager.GetAssetSize(groupName)));
                    trackingData.setSt3(groupName);
                    trackingData.setName("AssetsStarted");
                    TrackingUtility.getInstance().trackAction(trackingData);
                }
            }
            else if (status == GameLoaderConstants.DownloadPrefStatus.k_eDownloadCompleted)
            {
                //track download completed
                var trackingData = TrackingData.Instance;
				trackingData.setSt1 (string.Format ("{0}", AssetBundles.AssetBundleManager.GetAssetSize(groupName)));
				trackingData.setSt2 (string.Format ("{0}", AssetBundles.AssetBundleManager.GetDownloadedAssetSize(groupName)));
                trackingData.setSt3(groupName);
                trackingData.setName("AssetsDownloaded");
                // Relies on the start time stamped in _loadGameObjects for this category.
                trackingData.setValue(Mathf.RoundToInt((Time.realtimeSinceStartup - _downloadStartTimes[category]) * 1000).ToString());
                TrackingUtility.getInstance().trackAction(trackingData);
            }
        }
        // For a group named G the key is "Download_G_status"; Save writes it to disk at once
        // instead of waiting for the application to quit.
        PlayerPrefs.SetInt(string.Format("Download_{0}_status", groupName), statusVal);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Casts the stored int back to the enum. For a group never written, PlayerPrefs.GetInt returns
    /// 0, so the result is whichever member has value 0.
    /// </summary>
    public GameLoaderConstants.DownloadPrefStatus getDownloadPrefsStatus(GameLoaderConstants.GameAssetCategory category)
    {
        GameLoaderConstants.DownloadPrefStatus status = GameLoaderConstants.DownloadPrefStatus.k_eDownloadNotAttempted;
        status = (GameLoaderConstants.DownloadPrefStatus)PlayerPrefs.GetInt(string.Format("Download_{0}_status", _loaderConst.getAssetGroupName(category)));
        return status;
    }

    /// <summary>
    /// Stops the group's download, marks it not loaded, clears the base loader's pending loads for
    /// it, tracks the cancel with the elapsed milliseconds and hides the loading screen. A load of
    /// this category must have started first, because the start-time lookup uses the indexer.
    /// </summary>
    public void cancelDownload(GameLoaderConstants.GameAssetCategory category)
    {
        string groupName = _loaderConst.getAssetGroupName(category);
        AssetBundles.AssetBundleManager.CancelDownload(groupName);
        _loadStatusMap[groupName] = GameLoaderConstants.LoadStatus.k_eNotLoaded;
        clearPendingLoads(groupName);

        var trackingData = TrackingData.Instance;
        trackingData.setSt1(string.Format("{0}", AssetBundles.AssetBundleManager.GetAssetSize(groupName)));
        trackingData.setSt2(string.Format("{0}", AssetBundles.AssetBundleManager.GetDownloadedAssetSize(groupName)));
        trackingData.setSt3(groupName);
        trackingData.setName("DownloadCancelled");
        trackingData.setValue(Mathf.RoundToInt((Time.realtimeSinceStartup - _downloadStartTimes[category]) * 1000).ToString());
        TrackingUtility.getInstance().trackAction(trackingData);
        _loadingScreen.hide();
    }
}
