// Stand-in for FairyGUI's tween engine (FairyGUI): linear tweens of floats and vectors advanced by
// the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void GTweenCallback();

    public class GTweener
    {
        internal Action<float> apply;
        internal object target;
        private float _delay;
        private float _elapsed;
        private float _duration;
        private GTweenCallback _onComplete;
        public bool completed { get; private set; }

        internal GTweener(float duration, object target, Action<float> apply)
        {
            _duration = duration;
            this.target = target;
            this.apply = apply;
        }

        public GTweener SetDelay(float value)
        {
            _delay = value;
            return this;
        }

        public GTweener OnComplete(GTweenCallback callback)
        {
            _onComplete = callback;
            return this;
        }

        public void Kill(bool complete = false)
        {
            if (completed) return;
            if (complete) apply(1f);
            completed = true;
        }

        internal void Update(float dt)
        {
            if (_delay > 0)
            {
                _delay -= dt;
                if (_delay > 0) return;
                dt = -_delay;
            }
            _elapsed += dt;
            // Progress is linear in this stub. FairyGUI's tweens use a quad-out ease unless
            // another is chosen.
            float t = _duration <= 0 ? 1f : Mathf.Clamp01(_elapsed / _duration);
            apply(t);
            if (t >= 1f)
            {
                completed = true;
                _onComplete?.Invoke();
            }
        }
    }

    public static class GTween
    {
        private static readonly List<GTweener> _active = new List<GTweener>();

        static GTween()
        {
            Engine.AddSystem(Update);
        }

        internal static GTweener To(float start, float end, float duration, Action<float> setter, object target)
        {
            return Add(new GTweener(duration, target, t => setter(start + (end - start) * t)));
        }

        internal static GTweener To(Vector2 start, Vector2 end, float duration, Action<Vector2> setter, object target)
        {
            return Add(new GTweener(duration, target, t => setter(start + (end - start) * t)));
        }

        private static GTweener Add(GTweener tweener)
        {
            _active.Add(tweener);
            return tweener;
        }

        public static void Kill(object target)
        {
            foreach (GTweener t in _active)
            {
                if (t.target == target) t.Kill();
            }
        }

        private static void Update(float dt)
        {
            foreach (GTweener t in _active.ToArray())
            {
                if (!t.completed) t.Update(dt);
            }
            _active.RemoveAll(t => t.completed);
        }
    }
}
