/*
 * Defines loading operations that a coroutine can yield on. MoveNext returns the inverse of
 * IsDone, so a coroutine waiting on one resumes only once IsDone reports true, and Current is
 * always null. Update returns true while the operation still needs ticking. The simulation variant
 * reports itself finished from construction and holds a preset object. The manifest operation
 * publishes the loaded manifest to AssetBundleManager once its request completes.
 * LoadedAssetBundle pairs a bundle with a reference count.
 */
using UnityEngine;
using System.Collections;

namespace AssetBundles
{
    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        /// <summary>
        /// Returns true while the operation needs further Update calls and false once finished, as
        /// the overrides below do.
        /// </summary>
        public abstract bool Update();


        public abstract bool IsDone();


        public object Current
        {
            get
            {
                return null;
            }
        }
        

        /// <summary>
        /// Unity's coroutine runner polls this; returning false ends the wait, so a coroutine
        /// yielding this object stays suspended until IsDone is true.
        /// </summary>
        public bool MoveNext()
        {
            return !IsDone();
        }
        

        /// <summary>
        /// Does nothing, so a finished operation cannot be rewound.
        /// </summary>
        public void Reset()
        {
        }
    }

    public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
        public abstract T GetAsset<T>() where T : UnityEngine.Object;
    }

    public partial class AssetBundleLoadAssetOperationSimulation : AssetBundleLoadAssetOperation
    {
        Object m_SimulatedObject;

        public AssetBundleLoadAssetOperationSimulation(Object simulatedObject)
        {
            m_SimulatedObject = simulatedObject;
        }

        /// <summary>
        /// Nothing to advance: the simulated object is supplied at construction.
        /// </summary>
        public override bool Update()
        {
            return false;
        }

        public override bool IsDone()
        {
            return true;
        }
    }

    // Load AssetBundleManifest.
    public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
    {
        public AssetBundleLoadManifestOperation(string bundleName, string assetName, System.Type type)
            : base(bundleName, assetName, type)
        {
        }

        public override bool Update()
        {
            // The base update runs first; only once m_Request exists and reports isDone is the
            // manifest read and stored in the static AssetBundleManager property.
            base.Update();

            if (m_Request != null && m_Request.isDone)
            {
                AssetBundleManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest>();
                return false;
            }

            return true;
        }
    }
    #region region LoadedAssetBundle Class
    public class LoadedAssetBundle
    {
        public AssetBundle m_AssetBundle;
        public int m_ReferencedCount;

        public LoadedAssetBundle(AssetBundle assetBundle)
        {
            m_AssetBundle = assetBundle;
            // The count starts at 1 for the reference held by whoever created the entry.
            m_ReferencedCount = 1;
        }
    }
    #endregion
}
