using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

namespace Spine.Unity
{
    /// <summary>
    /// Makes Spine skeletons for FairyGUI: the skeleton of a name is read from its data file
    /// (Resources/Spine/&lt;name&gt;, its bones and animations) and shown in a GGraph through a
    /// SaWrapper.
    /// </summary>
    public static class SkeletonAnimation_Init
    {
        private static readonly Dictionary<string, SkeletonData> _datas = new Dictionary<string, SkeletonData>();

        /// <summary>
        /// Bone positions are scaled by scale. flag is unused.
        /// </summary>
        public static SkeletonAnimation getSkeletonAnimationGGraph(string skeletonName, float scale, GGraph graph, bool flag = false)
        {
            var go = new GameObject(skeletonName);
            SkeletonAnimation sa = go.AddComponent<SkeletonAnimation>();
            sa.Initialize(getSkeletonData(skeletonName, scale));
            sa.graph = graph;
            var wrapper = new SaWrapper(go);
            wrapper.sa = sa;
            graph.SetNativeObject(wrapper);
            return sa;
        }

        /// <summary>
        /// The data file holds {"bones": {name: [x, y]}, "animations": {name: seconds}}, y upward
        /// from the skeleton's origin. A skeleton without a file has no bones.
        /// </summary>
        private static SkeletonData getSkeletonData(string skeletonName, float scale)
        {
            string key = skeletonName + "@" + scale;
            SkeletonData data;
            if (_datas.TryGetValue(key, out data))
            {
                return data;
            }

            data = new SkeletonData { Name = skeletonName };
            TextAsset asset = Resources.Load<TextAsset>("Spine/" + skeletonName);
            if (asset == null)
            {
                Debug.LogWarning("Spine: no skeleton data for " + skeletonName);
            }
            else
            {
                Dictionary<string, object> file = JsonParse.DeserializeObject(asset.text).toDictionary();
                foreach (var kv in DictionaryConvert.dictionaryValue(file, "bones", new Dictionary<string, object>()))
                {
                    Vector2 p = ObjectConvert.toVector2(kv.Value) * scale;
                    data.Bones.Add(new Bone(kv.Key) { WorldX = p.x, WorldY = p.y });
                }
                foreach (var kv in DictionaryConvert.dictionaryValue(file, "animations", new Dictionary<string, object>()))
                {
                    data.Animations.Add(new Animation(kv.Key, ObjectConvert.toFloat(kv.Value)));
                }
            }
            _datas[key] = data;
            return data;
        }
    }
}
