// Stand-in for DOTween (DG.Tweening): tweens of a value through getter and setter, and sequences
// of tweens, intervals and callbacks, advanced by the frame loop. As in DOTween's safe mode, an
// error inside a callback is logged, not thrown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float elapsed;
        internal bool isIndependentUpdate;
        internal TweenCallback onComplete;
        internal TweenCallback onUpdate;
        public bool active { get; internal set; } = true;
        public bool isComplete { get; private set; }

        public abstract float Duration(bool includeLoops = true);

        /// <summary>Moves the tween to the given time from its start.</summary>
        internal abstract void Goto(float time);

        internal void Advance(float dt)
        {
            if (!active || isComplete) return;
            elapsed += dt;
            if (elapsed < 0) return;
            Goto(Math.Min(elapsed, Duration()));
            SafeInvoke(onUpdate);
            if (elapsed >= Duration()) Complete();
        }

        internal void Complete()
        {
            isComplete = true;
            active = false;
            SafeInvoke(onComplete);
        }

        /// <summary>As DOTween's safe mode: an error inside a tween callback is logged, not thrown.</summary>
        internal static void SafeInvoke(TweenCallback callback)
        {
            try
            {
                callback?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: an error inside a tween callback was silently taken care of: " + e.Message);
            }
        }
    }

    public class Tweener : Tween
    {
        private readonly float _duration;
        private readonly Action<float> _apply;

        internal Tweener(float duration, Action<float> apply)
        {
            _duration = duration;
            _apply = apply;
        }

        public override float Duration(bool includeLoops = true) => _duration;

        /// <summary>
        /// Progress maps linearly to the value in this stub, whereas DOTween applies an ease,
        /// OutQuad by default.
        /// </summary>
        internal override void Goto(float time) => _apply(_duration <= 0 ? 1f : Mathf.Clamp01(time / _duration));
    }

    public class Sequence : Tween
    {
        private readonly List<(float start, Tween tween)> _items = new List<(float, Tween)>();
        private readonly List<(float time, TweenCallback callback)> _callbacks = new List<(float, TweenCallback)>();
        private float _lastStart;
        private float _duration;
        private float _position = -1;

        internal Sequence() { }

        public override float Duration(bool includeLoops = true) => _duration;

        private Sequence Insert(float at, Tween t)
        {
            DOTween.Detach(t);
            t.active = false;
            _items.Add((at, t));
            _duration = Math.Max(_duration, at + t.Duration());
            return this;
        }

        public Sequence Append(Tween t)
        {
            _lastStart = _duration;
            return Insert(_duration, t);
        }

        public Sequence Join(Tween t) => Insert(_lastStart, t);

        public Sequence AppendInterval(float interval)
        {
            _duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            _callbacks.Add((_duration, callback));
            return this;
        }

        internal override void Goto(float time)
        {
            float from = _position;
            _position = time;
            foreach (var (start, tween) in _items)
            {
                float local = time - start;
                if (local >= 0 && from - start < tween.Duration()) tween.Goto(Math.Min(local, tween.Duration()));
            }
            foreach (var (at, callback) in _callbacks)
            {
                if (at > from && at <= time) SafeInvoke(callback);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        /// <summary>
        /// The target is ignored in this stub, whereas DOTween records it so tweens can be found or
        /// killed by target.
        /// </summary>
        public static T SetTarget<T>(this T t, object target) where T : Tween => t;
    }

    public static class DOTween
    {
        private static readonly List<Tween> _running = new List<Tween>();

        static DOTween()
        {
            Engine.AddSystem(Update);
        }

        public static Sequence Sequence() => Add(new Sequence());

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = getter();
            return Add(new Tweener(duration, t => setter(start + (endValue - start) * t)));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            Vector2 start = getter();
            return Add(new Tweener(duration, t => setter(start + (endValue - start) * t)));
        }

        private static T Add<T>(T tween) where T : Tween
        {
            _running.Add(tween);
            return tween;
        }

        internal static void Detach(Tween t) => _running.Remove(t);

        private static void Update(float dt)
        {
            foreach (Tween t in _running.ToArray())
            {
                t.Advance(t.isIndependentUpdate ? dt : dt * Time.timeScale);
            }
            _running.RemoveAll(t => !t.active);
        }
    }
}
