/*
 * Loads the bundle manifest like any asset and, once its request is done, stores it on
 * AssetBundleManager; Update returns true while loading continues and false once stored.
 */
using UnityEngine;

namespace AssetBundles {
    public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull {
        public AssetBundleLoadManifestOperation(string bundleName, string assetName, System.Type type) : base(bundleName, assetName, type) {
        }

        override public bool Update() {
            base.Update();

            if (m_Request != null && m_Request.isDone) {
                AssetBundleManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest>();
                return false;
            }
            return true;
        }
    }
}
