/*
 * Abstract load operation that returns its loaded asset typed as T.
 */
using UnityEngine;

namespace AssetBundles {
    public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation {
        public abstract T GetAsset<T>() where T : UnityEngine.Object;
    }
}
