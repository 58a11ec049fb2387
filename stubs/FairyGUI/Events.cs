// Stand-in for FairyGUI's event system (FairyGUI): listeners, contexts and touch input events.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class InputEvent
    {
        public Vector2 position { get; internal set; }
    }

    public class EventContext
    {
        public EventDispatcher sender { get; internal set; }
        public string type { get; internal set; }
        public object data;
        public InputEvent inputEvent { get; internal set; }
    }

    /// <summary>
    /// This stub leaves the class empty, whereas FairyGUI's EventDispatcher holds listeners and
    /// dispatches events by type.
    /// </summary>
    public class EventDispatcher
    {
    }

    public class EventListener
    {
        private readonly List<Delegate> _callbacks = new List<Delegate>();
        private readonly EventDispatcher _owner;
        public string type { get; }

        public EventListener(EventDispatcher owner, string type)
        {
            _owner = owner;
            this.type = type;
        }

        public void Add(EventCallback1 callback) => AddCallback(callback);
        public void Add(EventCallback0 callback) => AddCallback(callback);
        public void Remove(EventCallback1 callback) => _callbacks.Remove(callback);
        public void Remove(EventCallback0 callback) => _callbacks.Remove(callback);

        private void AddCallback(Delegate callback)
        {
            if (callback != null && !_callbacks.Contains(callback)) _callbacks.Add(callback);
        }

        public void Call() => Call(null);

        public void Call(object data)
        {
            var context = new EventContext { sender = _owner, type = type, data = data, inputEvent = Stage.inst.lastInput };
            Invoke(context);
        }

        internal void Invoke(EventContext context)
        {
            context.sender = _owner;
            foreach (Delegate d in _callbacks.ToArray())
            {
                if (d is EventCallback1 c1) c1(context);
                else ((EventCallback0)d)();
            }
        }
    }

    public delegate void TimerCallback(object param);

    /// <summary>Timers on the frame loop: interval in seconds, repeat 0 for ever.</summary>
    public class Timers
    {
        private class Entry
        {
            public float interval;
            public int repeat;
            public TimerCallback callback;
            public object param;
            public float elapsed;
            public bool deleted;
        }

        private static Timers _inst;
        private readonly List<Entry> _items = new List<Entry>();

        public static Timers inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new Timers();
                    Engine.AddSystem(_inst.Update);
                }
                return _inst;
            }
        }

        public void Add(float interval, int repeat, TimerCallback callback) => Add(interval, repeat, callback, null);

        public void Add(float interval, int repeat, TimerCallback callback, object callbackParam)
        {
            if (callback == null) return;
            Entry e = _items.Find(t => !t.deleted && t.callback == callback);
            if (e == null)
            {
                e = new Entry { callback = callback };
                _items.Add(e);
            }
            e.interval = interval;
            e.repeat = repeat;
            e.param = callbackParam;
            e.elapsed = 0;
        }

        public void AddUpdate(TimerCallback callback) => Add(0, 0, callback, null);

        public void CallLater(TimerCallback callback) => Add(0.001f, 1, callback);

        public void Remove(TimerCallback callback)
        {
            foreach (Entry e in _items)
            {
                if (e.callback == callback) e.deleted = true;
            }
        }

        private void Update(float dt)
        {
            foreach (Entry e in _items.ToArray())
            {
                if (e.deleted) continue;
                e.elapsed += dt;
                if (e.elapsed < e.interval) continue;
                e.elapsed -= e.interval;
                if (e.interval <= 0 || e.elapsed < 0) e.elapsed = 0;
                if (e.repeat > 0 && --e.repeat == 0) e.deleted = true;
                e.callback(e.param);
            }
            _items.RemoveAll(t => t.deleted);
        }
    }
}
