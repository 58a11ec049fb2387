// Stand-in for the Spine runtime (Spine, Spine.Unity): a skeleton keeps its bones and its current
// animation per track and reports completion after the animation's duration; nothing is drawn.
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

namespace Spine
{
    public class Bone
    {
        /// <summary>
        /// World positions hold only what was set on them; in Spine they are computed from the
        /// bone's data and parent when the skeleton updates.
        /// </summary>
        public string Name { get; }
        public float WorldX { get; set; }
        public float WorldY { get; set; }

        public Bone(string name) { Name = name; }
    }

    public class Animation
    {
        public string Name { get; }
        public float Duration { get; }

        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }
    }

    public class SkeletonData
    {
        public string Name { get; set; }
        public List<Bone> Bones { get; } = new List<Bone>();
        public List<Animation> Animations { get; } = new List<Animation>();

        public Animation FindAnimation(string animationName) => Animations.Find(a => a.Name == animationName);
    }

    public class Skeleton
    {
        public SkeletonData Data { get; }

        public Skeleton(SkeletonData data) { Data = data; }

        public Bone FindBone(string boneName) => Data.Bones.Find(b => b.Name == boneName);
    }

    public class TrackEntry
    {
        public Animation Animation { get; internal set; }
        public bool Loop { get; internal set; }
        public float TrackTime { get; internal set; }
        public event AnimationState.TrackEntryDelegate Complete;

        internal void OnComplete() => Complete?.Invoke(this);
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        private readonly Dictionary<int, TrackEntry> _tracks = new Dictionary<int, TrackEntry>();
        private readonly SkeletonData _data;

        public event TrackEntryDelegate Complete;

        public AnimationState(SkeletonData data) { _data = data; }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            // An unknown name gives a zero-length animation that never completes here; the Spine
            // runtime throws an ArgumentException instead.
            Animation animation = _data.FindAnimation(animationName) ?? new Animation(animationName, 0);
            var entry = new TrackEntry { Animation = animation, Loop = loop };
            _tracks[trackIndex] = entry;
            return entry;
        }

        internal void Update(float dt)
        {
            foreach (TrackEntry entry in new List<TrackEntry>(_tracks.Values))
            {
                float before = entry.TrackTime;
                entry.TrackTime += dt;
                float duration = entry.Animation.Duration;
                if (duration <= 0) continue;
                bool completed = entry.Loop ? (int)(entry.TrackTime / duration) > (int)(before / duration) : before < duration && entry.TrackTime >= duration;
                if (!completed) continue;
                entry.OnComplete();
                Complete?.Invoke(entry);
            }
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Skeleton skeleton { get; private set; }
        public AnimationState AnimationState { get; private set; }
        public float timeScale { get; set; } = 1f;

        /// <summary>The FairyGUI graph that holds this skeleton.</summary>
        public GGraph graph { get; set; }

        public void Initialize(SkeletonData data)
        {
            skeleton = new Skeleton(data);
            AnimationState = new AnimationState(data);
        }

        void Update()
        {
            // Only track time advances here; the Spine component also applies the animation to the
            // skeleton and redraws it.
            AnimationState?.Update(Time.deltaTime * timeScale);
        }
    }
}
