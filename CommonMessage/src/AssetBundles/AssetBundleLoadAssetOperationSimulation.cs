namespace AssetBundles
{
    public partial class AssetBundleLoadAssetOperationSimulation
    {
        public override T GetAsset<T>()
        {
            // as T gives null when the simulated object is not a T.
            return m_SimulatedObject as T;
        }
    }
}
