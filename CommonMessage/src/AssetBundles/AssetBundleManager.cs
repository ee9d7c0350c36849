using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace AssetBundles
{
    /// <summary>
    /// Where the asset bundles come from. Bundles of the app's own directory are packaged and their
    /// assets load at once; a bundle from a URL is downloaded first, once for all of its assets,
    /// and its progress and failure go to the registered callbacks under the bundle (group) name.
    /// </summary>
    public static class AssetBundleManager
    {
        public class Download
        {
            public WWW www;
            public bool ended;
            public bool ok;
        }

        static string s_Platform;
        static string s_BaseURL;
        static Action<string, float, float> s_Progress;
        static Action<string> s_Failed;
        static Dictionary<string, Download> s_Downloads = new Dictionary<string, Download>();
        static Dictionary<string, long> s_Sizes = new Dictionary<string, long>();

        public static AssetBundleManifest AssetBundleManifestObject { get; set; }

        /// <summary>
        /// The directory's last part is the platform, which also names the manifest bundle.
        /// </summary>
        public static void SetSourceAssetBundleDirectory(string relativePath)
        {
            s_Platform = Path.GetFileName(relativePath);
            s_BaseURL = null;
        }

        public static void SetSourceAssetBundleURL(string absolutePath)
        {
            s_BaseURL = absolutePath.TrimEnd('/') + "/";
        }

        public static void RegisterCallbacks(Action<string, float, float> progress, Action<string> failed)
        {
            s_Progress = progress;
            s_Failed = failed;
        }

        public static AssetBundleLoadManifestOperation Initialize()
        {
            return new AssetBundleLoadManifestOperation(s_Platform, "AssetBundleManifest", typeof(AssetBundleManifest));
        }

        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type)
        {
            return new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type);
        }

        /// <summary>
        /// Size in bytes of a downloaded bundle, 0 before. WWW hands over the bytes only when
        /// complete, so the downloaded size is the same, and 0 for a failed or cancelled download.
        /// </summary>
        public static long GetAssetSize(string assetBundleName)
        {
            long size;
            return s_Sizes.TryGetValue(assetBundleName, out size) ? size : 0;
        }

        public static long GetDownloadedAssetSize(string assetBundleName)
        {
            return GetAssetSize(assetBundleName);
        }

        public static void CancelDownload(string assetBundleName)
        {
            Download download;
            if (s_Downloads.TryGetValue(assetBundleName, out download))
            {
                download.ended = true;
                download.www.Dispose();
                s_Downloads.Remove(assetBundleName);
            }
        }

        /// <summary>
        /// The running download of a bundle from the URL source, started on first use; null for a
        /// packaged or already downloaded bundle.
        /// </summary>
        public static Download GetDownload(string assetBundleName)
        {
            if (s_BaseURL == null || s_Sizes.ContainsKey(assetBundleName))
                return null;
            Download download;
            if (!s_Downloads.TryGetValue(assetBundleName, out download))
            {
                download = new Download { www = new WWW(s_BaseURL + assetBundleName) };
                s_Downloads[assetBundleName] = download;
            }
            return download;
        }

        /// <summary>
        /// True once the bundle is downloaded. The first poll after the end reports it: the size
        /// with progress 1, or the failure.
        /// </summary>
        public static bool UpdateDownload(string assetBundleName, Download download)
        {
            if (!download.ended)
            {
                if (!download.www.isDone)
                {
                    if (s_Progress != null) s_Progress(assetBundleName, download.www.progress, 0);
                    return false;
                }
                download.ended = true;
                s_Downloads.Remove(assetBundleName);
                download.ok = string.IsNullOrEmpty(download.www.error);
                if (download.ok)
                {
                    s_Sizes[assetBundleName] = download.www.bytes.Length;
                    if (s_Progress != null) s_Progress(assetBundleName, 1f, s_Sizes[assetBundleName]);
                }
                else if (s_Failed != null)
                {
                    s_Failed(assetBundleName);
                }
            }
            return download.ok;
        }
    }
}
