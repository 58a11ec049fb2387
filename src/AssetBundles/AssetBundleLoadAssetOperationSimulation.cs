/*
 * A load operation that is finished from the moment it is built: it wraps an object already at
 * hand, IsDone is always true and Update always returns false.
 */
using UnityEngine;

namespace AssetBundles {
    public class AssetBundleLoadAssetOperationSimulation : AssetBundleLoadAssetOperation {
        private UnityEngine.Object m_SimulatedObject;

        public AssetBundleLoadAssetOperationSimulation(UnityEngine.Object simulatedObject) {
            m_SimulatedObject = simulatedObject;
        }

        override public T GetAsset<T>() {
            // The as cast yields null when the wrapped object is not a T.
            return m_SimulatedObject as T;
        }

        override public bool Update() {
            return false;
        }

        override public bool IsDone() {
            return true;
        }
    }
}
