/*
 * Loads named GameObjects for a bundle through coroutines and caches them by file name.
 * loadGameObjectsAsync registers one AssetInfo for each name under the bundle in
 * _pendingGameObjectsMap, then starts a coroutine for each. Every completion removes its entry,
 * caches the object, reports success and fractional progress, and fires completion when the
 * bundle's list empties. Bundle names containing "resources" load from Resources by full path, and
 * others load through AssetBundleManager by file name. clearPendingLoads drops a bundle's list, so
 * late completions for it are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using AssetBundles;

public class Loader : MonoBehaviour {
	public static readonly string kResourcesAssetsName = "resources";
	public static readonly string kAssetBundleServerHost = "127.0.0.1:9595"; // CDN URL should fall here
	private const string kAssetBundleServerHost_Format = "https://{0}/{1}/";

	/* Loaded Assets */
	private Dictionary<string, List<AssetInfo<GameObject>>> _pendingGameObjectsMap = new Dictionary<string, List<AssetInfo<GameObject>>>();
	private Dictionary<string, UnityEngine.Object> _loadedGameObjects = new Dictionary<string, UnityEngine.Object>();

	public bool IsLoading {
		get { return _pendingGameObjectsMap.Count > 0; }
		set { }
	}

	void Start() { }

	/* Public Getters */
	public GameObject GetLoadedGameObject(string name, bool shouldRemove = false) {
		// Stripping the path lets callers pass either a full prefab path or a bare name.
		name = Path.GetFileName(name);
		UnityEngine.Object asset = null;
		_loadedGameObjects.TryGetValue(name, out asset);
		if (shouldRemove && null != asset) {
			_loadedGameObjects.Remove(name);
		}
		return asset as GameObject;
	}
	/*****************/

	/* check method for object in already loaded in the Memory  */
	public bool checkIfObjPresent (string objname)
		{
		// Unlike GetLoadedGameObject, this does not strip the path, so only the bare file name
		// will match.
		if (_loadedGameObjects.ContainsKey(objname)) 
			return true;
			return false;
		}
	/************************************************************/


	protected void loadGameObjectsAsync(string bundleName, List<string> assetNames, Action<string,bool> assetLoadedAction, Action<string> onLoadingComplete, Action<float> progressUpdate = null ) {

		// Only one load per bundle can be pending at a time.
		if (_pendingGameObjectsMap.ContainsKey(bundleName)) {
			throw new Exception("Loading in progress for this assetbundle. Try after the loading completes");
		}
		// An empty list completes immediately and registers nothing, so IsLoading stays
		// unaffected.
		if (assetNames.Count == 0) {
			if (onLoadingComplete != null)
				onLoadingComplete(bundleName);
			return;
		}
		// A float total keeps the progress division below fractional.
		float totalCount = assetNames.Count;
		_pendingGameObjectsMap[bundleName] = new List<AssetInfo<GameObject>>();
		assetNames.ForEach( x => {
			_pendingGameObjectsMap[bundleName].Add(
				new AssetInfo<GameObject>(bundleName, x)
			);
		} );

		// Load AssetBundles
		_pendingGameObjectsMap[bundleName].ForEach( x => {
			/*
			*	Load Asset with coroutine _loadAssetAsync
			* :param:: Asset's name to load
			* :param::  Callback function for loaded AssetBundle object
			*/
			StartCoroutine(_loadGameObjectAsync(x, (assetInfo, go) =>
			{
				List<AssetInfo<GameObject>> pending = null;
				// AssetInfo does not override equality, so a completion from a load that was
				// cleared, or replaced by a new load of the same bundle, no longer matches and is
				// dropped.
				if (!_pendingGameObjectsMap.TryGetValue(assetInfo.BundleName, out pending) || !pending.Contains(assetInfo)) {
					return;
				}
				pending.Remove(assetInfo);
				// A failed load (null) still leaves the pending list, so it counts toward progress
				// and completion.
				if (go != null) {
					_loadedGameObjects[assetInfo.AssetName] = go;
					if (assetLoadedAction != null) assetLoadedAction(assetInfo.AssetName, true);
				}
				else {
					if (assetLoadedAction != null) assetLoadedAction(assetInfo.AssetName, false);
				}
				// For example, with 4 assets and 1 still pending, this reports 1 - 1/4 = 0.75.
				if (progressUpdate != null) progressUpdate(1 - ((float)_pendingGameObjectsMap[assetInfo.BundleName].Count) / totalCount);
				if (_pendingGameObjectsMap[assetInfo.BundleName].Count == 0) {
					// The entry is removed before onLoadingComplete runs, so that callback may
					// start a new load of the same bundle without hitting the in-progress
					// exception.
					_pendingGameObjectsMap.Remove(assetInfo.BundleName);
					if (onLoadingComplete != null)
						onLoadingComplete(assetInfo.BundleName);
				}

			}));
		} );
	}

	protected void unloadGameObjectsAsync(string bundleName, List<string> assetNames) {
		if (bundleName.Contains(kResourcesAssetsName)) {
			// Cache keys are file names, so only bare names given here remove anything.
			assetNames.ForEach( x => {
				UnityEngine.Object loadedGameObject = null;
				if (_loadedGameObjects.TryGetValue(x, out loadedGameObject)) {
					_loadedGameObjects.Remove(x);
				}
			} );
		} else {
		}
	}

	public virtual void initialize(Action<AssetBundleManifest> onManifestLoaded = null) {
		var req = AssetBundleManager.Initialize();
		// The manifest is loaded, and onManifestLoaded is called, only when Initialize returns a
		// request.
		if ( null != req ) {
			StartCoroutine(_loadMainfest(req,onManifestLoaded));
		}
	}

	/// <summary>
	/// Keeps the full path for Resources loads and the file name for asset bundle loads and cache
	/// keys; the setters ignore assignments.
	/// </summary>
	private class AssetInfo<T> {
		private string _assetBundleName;
		private string _assetName;
		private string _assetPath;
		private Action<T> _onCompleteAction;

		public AssetInfo(string assetBundleName, string assetName, Action<T> action = null) {
			_assetBundleName = assetBundleName;
			_assetName = Path.GetFileName(assetName);
			_assetPath = assetName;
			_onCompleteAction = action;
		}

		public string AssetPath {
			get { return _assetPath; }
		}

		public string BundleName {
			get { return _assetBundleName; }
			set {}
		}

		public string AssetName {
			get { return _assetName; }
			set {}
		}

		public void invokeCompleteAction(T go) {
			if (null != _onCompleteAction) {
				_onCompleteAction(go);
			}
		}
	}

	private IEnumerator _loadGameObjectAsync(AssetInfo<GameObject> assetInfo, Action<AssetInfo<GameObject> , UnityEngine.Object> onGameObjectLoaded) {
		// Resources loads use the full path, while the asset bundle branch below uses only the
		// file name.
		if (assetInfo.BundleName.Contains(kResourcesAssetsName)) {
			var req = Resources.LoadAsync<GameObject>(assetInfo.AssetPath);
			if (null == req) {
				onGameObjectLoaded(assetInfo, null);
				yield break;
			}
			yield return req;
			onGameObjectLoaded(assetInfo,req.asset);
		} else {
			var bundleLoadAssetOperation = AssetBundleManager.LoadAssetAsync(assetInfo.BundleName, assetInfo.AssetName, typeof(GameObject));
			if (null == bundleLoadAssetOperation) {
				onGameObjectLoaded(assetInfo, null);
				yield break;
			}
			yield return bundleLoadAssetOperation;
			onGameObjectLoaded(assetInfo,bundleLoadAssetOperation.GetAsset<UnityEngine.Object>());
		}
	}

	private IEnumerator _loadMainfest(AssetBundleLoadManifestOperation req, Action<AssetBundleManifest> onManifestLoaded) {
		StartCoroutine(req);
		yield return req;
		if (null == req) {
			onManifestLoaded(null);
			yield break;
		}
		if (onManifestLoaded != null)
			onManifestLoaded(req.GetAsset<AssetBundleManifest>());
	}

	protected void clearPendingLoads(string assetBundleName) {
		List<AssetInfo<GameObject>> fileNames = null;
		// Completions that arrive after this fail the pending check in loadGameObjectsAsync and do
		// nothing, and onLoadingComplete is not called for this load.
		if (_pendingGameObjectsMap.TryGetValue(assetBundleName, out fileNames)) {
			_pendingGameObjectsMap.Remove(assetBundleName);
		}
	}
}
