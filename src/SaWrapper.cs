using FairyGUI;
using UnityEngine;

namespace Spine.Unity
{
    /// <summary>
    /// The display object of a GGraph that shows a Spine skeleton; sa is the skeleton.
    /// </summary>
    public class SaWrapper : GoWrapper
    {
        public SkeletonAnimation sa;

        public SaWrapper(GameObject go) : base(go)
        {
        }
    }
}
