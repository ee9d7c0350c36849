/*
 * Drives a loading panel's progress text, status messages and cancel button from the game loader's
 * callbacks. Each category being loaded has a start time in _downloadMetrics. resetDownloadMetric
 * creates or restarts that entry, onCompleteLoading removes it, and cancelDowload cancels and
 * clears all entries. During downloading, setProgress reads the category's entry without checking
 * that it exists, so resetDownloadMetric must run for a category before any downloading progress
 * arrives for it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class AssetLoadingContent : MonoBehaviour {

	// Normal connection type
	private Color normalColor = new Color(0.1764706f, 0.9764706f, 0.972549f);
	// 2G Connection type
	private Color badConnColor = new Color(0.8666667f, 1.1066667f, 0.1764706f);

	// Cancel Button will show after below thresholds
	[SerializeField]
	float _cancelButtonShowTimeThreshold;
	/// <summary>
	/// The time threshold is compared with seconds of real time. The progress threshold is compared
	/// with the raw progress value, the same value that setProgress multiplies by 100 for display.
	/// </summary>
	[SerializeField]
	float _cancelButtonShowProgressThreshold;

	[SerializeField]
	Text _downloadingMsgTxt;
	[SerializeField]
	Text _slowConnectionMsgTxt;
	[SerializeField]
	Text _percentageProgressTxt;
	[SerializeField]
	GameObject _cancelBtnGO;

	/// <summary>
	/// With "#.##", a progress of 0.5 shows as "50%" and 0.1234 shows as "12.34%"; a value under 1
	/// after scaling loses its leading zero, so 0.001 shows as ".1%".
	/// </summary>
	public const string kProgressFormat = "{0:#.##}%";
	public const string kFileSizeFormat = " ({0:#.##}kb)";

	private Dictionary<GameLoaderConstants.GameAssetCategory, DownloadMetric> _downloadMetrics = new Dictionary<GameLoaderConstants.GameAssetCategory, DownloadMetric>();

	/// <summary>
	/// Elapsed time uses Time.realtimeSinceStartup, so it keeps counting when the time scale is
	/// changed or zero.
	/// </summary>
	class DownloadMetric {
		private float _startTime;
		public DownloadMetric() { }

		public void reset() {
			_startTime = Time.realtimeSinceStartup;
		}

		public float getDownloadingTime() {
			return Time.realtimeSinceStartup - _startTime;
		}
	}
	void Start(){
	}

	void Update() {
	}
	/* ** Button Events ** */

    /// <summary>
    /// Attached in the prefab
    /// </summary>
	public void cancelDowload() {
		// Every category that is still tracked is cancelled, and then the whole map is emptied, so
		// a later progress call for a cancelled category needs a fresh resetDownloadMetric.
		foreach ( var type in _downloadMetrics.Keys) {
			GameLoader.Instance.cancelDownload(type);
		}
		_downloadMetrics.Clear();
	}

    /// <summary>
    /// Calls when the gameloader loads a category
    /// </summary>
    /// <param name="category"></param>
	public void resetDownloadMetric(GameLoaderConstants.GameAssetCategory category) {
		DownloadMetric metric;
		// The first call for a category creates its metric, and later calls reuse it; either way
		// the start time is restarted below.
		if (!_downloadMetrics.TryGetValue(category, out metric)) {
			_downloadMetrics.Add(category, new DownloadMetric());
		}
		_downloadMetrics[category].reset();
		_slowConnectionMsgTxt.text = string.Empty;
		_cancelBtnGO.SetActive(false);
	}

    /// <summary>
    /// Called when the gameloader loads an assetbundle
    /// </summary>
    /// <param name="category"></param>
	public void onCompleteLoading(GameLoaderConstants.GameAssetCategory category) {
		// Removing a category that is not present does nothing.
		_downloadMetrics.Remove(category);
	}

    /// <summary>
    /// 
    /// Called when gameloader progresses
    /// </summary>
    /// <param name="category"></param>
    /// <param name="type"></param>
    /// <param name="msg"></param>
    /// <param name="progress"></param>
    /// <param name="size"></param>
	public void setProgress(GameLoaderConstants.GameAssetCategory category, GameLoaderConstants.ProgressActionType type, string msg, float progress, float size = 0.0f) {
		// A progress of zero or less blanks the percentage instead of showing "0%".
		if (progress > 0.0f) {
			_percentageProgressTxt.text = string.Format(kProgressFormat, progress * 100.0f);
		}else{
			_percentageProgressTxt.text = string.Empty;
		}

		// Plain loading always clears any slow-connection warning and hides the cancel button.
		if (type == GameLoaderConstants.ProgressActionType.k_eLoading) {
			_downloadingMsgTxt.text = msg;
			_slowConnectionMsgTxt.text = string.Empty;
			_cancelBtnGO.SetActive(false);
		} else if (type == GameLoaderConstants.ProgressActionType.k_eDownloading) {
			string formatedSize = string.Empty;
			// The three help categories get the cancel button as soon as downloading starts,
			// whatever the speed.
			if (category == GameLoaderConstants.GameAssetCategory.k_eRummyHelpAssets
                || category == GameLoaderConstants.GameAssetCategory.k_eTeenpattiHelpAssets
                || category == GameLoaderConstants.GameAssetCategory.k_ePokerHelpAssets) {
				_cancelBtnGO.SetActive(true);
			}
			_downloadingMsgTxt.text = msg + formatedSize;

			// This throws if the category was never reset. For example, with thresholds of 10
			// seconds and 0.5, a download that has run for 12 seconds at 0.3 shows the cancel
			// button and the very-slow message.
			if (_downloadMetrics[category].getDownloadingTime() > _cancelButtonShowTimeThreshold
				&& progress < _cancelButtonShowProgressThreshold) {
				_cancelBtnGO.SetActive(true);
				_slowConnectionMsgTxt.color = badConnColor;
				_slowConnectionMsgTxt.text = GameLoaderConstants.kMessageSlowConnection;
			}
			else {
				// This branch sets only the text and colour and leaves the cancel button as it
				// was. If the connection is not 2G, the previous warning text stays in place.
				string strConnType = CommonLibrary.DeviceData.Instance.connectionType.ToLower();
				if (strConnType.Contains("2g") && progress < _cancelButtonShowProgressThreshold) {
					_slowConnectionMsgTxt.color = normalColor;
					_slowConnectionMsgTxt.text = GameLoaderConstants.kMessages2GConnection;
				}
			}
		}
	}
}
