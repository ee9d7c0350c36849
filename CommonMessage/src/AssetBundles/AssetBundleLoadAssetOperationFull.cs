using UnityEngine;

namespace AssetBundles
{
    /// <summary>
    /// Loads one asset of a bundle: waits for the bundle's download when it comes from a URL, then
    /// loads the asset. On this engine the asset of a bundle is the prefab of the same name, read
    /// through Resources. Nothing else updates the operation, so it is polled where it is awaited,
    /// once a frame; like an engine load, it is never done in the frame it starts.
    /// </summary>
    public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
    {
        string m_AssetBundleName;
        string m_AssetName;
        AssetBundleManager.Download m_Download;
        bool m_Started;
        protected ResourceRequest m_Request;

        public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, System.Type type)
        {
            m_AssetBundleName = bundleName;
            m_AssetName = assetName;
            m_Download = AssetBundleManager.GetDownload(bundleName);
        }

        /// <summary>
        /// A failed or cancelled download leaves the operation waiting for good: the loader has
        /// dropped the bundle's pending loads by then, and a new load starts a new download.
        /// </summary>
        public override bool Update()
        {
            if (m_Started)
                return false;
            if (m_Download != null && !AssetBundleManager.UpdateDownload(m_AssetBundleName, m_Download))
                return true;
            m_Request = Resources.LoadAsync<GameObject>(m_AssetName);
            m_Started = true;
            return false;
        }

        public override bool IsDone()
        {
            bool done = m_Started && (m_Request == null || m_Request.isDone);
            if (!done)
                Update();
            return done;
        }

        public override T GetAsset<T>()
        {
            return m_Request == null ? null : m_Request.asset as T;
        }
    }
}
