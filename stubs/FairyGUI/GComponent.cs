// Stand-in for FairyGUI's containers (FairyGUI): GComponent with its children, controllers and
// transitions, built from the package layout (see UIPackage).
using System;
using System.Collections.Generic;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public class GComponent : GObject
    {
        private readonly List<GObject> _children = new List<GObject>();
        internal readonly List<Controller> _controllers = new List<Controller>();
        internal readonly List<Transition> _transitions = new List<Transition>();

        public bool opaque { get; set; }
        public ScrollPane scrollPane { get; internal set; }
        public int numChildren => _children.Count;
        public List<Controller> Controllers => _controllers;

        public GObject AddChild(GObject child) => AddChildAt(child, _children.Count);

        public virtual GObject AddChildAt(GObject child, int index)
        {
            if (child.parent == this)
            {
                SetChildIndex(child, index);
                return child;
            }
            child.RemoveFromParent();
            // An index past the end appends in this stub, whereas FairyGUI throws for an index
            // outside 0 to numChildren.
            _children.Insert(Math.Min(index, _children.Count), child);
            child.parent = this;
            if (onStage) child.NotifyStage(true);
            return child;
        }

        public GObject RemoveChild(GObject child) => RemoveChild(child, false);

        public GObject RemoveChild(GObject child, bool dispose)
        {
            int index = _children.IndexOf(child);
            return index < 0 ? child : RemoveChildAt(index, dispose);
        }

        public virtual GObject RemoveChildAt(int index, bool dispose)
        {
            GObject child = _children[index];
            _children.RemoveAt(index);
            child.parent = null;
            if (onStage) child.NotifyStage(false);
            if (dispose) child.Dispose();
            return child;
        }

        public void RemoveChildren() => RemoveChildren(0, -1, false);

        public void RemoveChildren(int beginIndex, int endIndex, bool dispose)
        {
            if (endIndex < 0 || endIndex >= _children.Count) endIndex = _children.Count - 1;
            for (int i = beginIndex; i <= endIndex; i++) RemoveChildAt(beginIndex, dispose);
        }

        public GObject GetChildAt(int index) => _children[index];

        public GObject GetChild(string name) => _children.Find(c => c.name == name);

        public GObject GetChildByPath(string path)
        {
            GObject obj = this;
            foreach (string part in path.Split('.')) obj = obj?.asCom?.GetChild(part);
            return obj;
        }

        public int GetChildIndex(GObject child) => _children.IndexOf(child);

        public void SetChildIndex(GObject child, int index)
        {
            int old = _children.IndexOf(child);
            if (old < 0) throw new ArgumentException("Not a child of this container");
            _children.RemoveAt(old);
            _children.Insert(Mathf.Clamp(index, 0, _children.Count), child);
        }

        public GObject[] GetChildren() => _children.ToArray();

        public Controller GetController(string name) => _controllers.Find(c => c.name == name);

        public Controller GetControllerAt(int index) => _controllers[index];

        public void AddController(Controller controller)
        {
            controller.parent = this;
            _controllers.Add(controller);
        }

        public Transition GetTransitionAt(int index) => _transitions[index];

        /// <summary>Builds the children, controllers and transitions of the package item.</summary>
        public virtual void ConstructFromResource() => UIPackage.Construct(this, packageItem);

        /// <summary>Called once the children, controllers and transitions of the layout exist.</summary>
        public virtual void ConstructFromXML(XML xml) { }

        /// <summary>Called every frame while the component is on the stage.</summary>
        protected virtual void OnUpdate() { }

        internal void UpdateTree()
        {
            if (!visible) return;
            OnUpdate();
            foreach (GObject child in _children.ToArray()) (child as GComponent)?.UpdateTree();
        }

        internal override void NotifyStage(bool added)
        {
            base.NotifyStage(added);
            foreach (GObject child in _children.ToArray()) child.NotifyStage(added);
        }

        public override void Dispose()
        {
            if (isDisposed) return;
            foreach (Transition t in _transitions) t.Stop();
            base.Dispose();
            foreach (GObject child in _children.ToArray()) child.Dispose();
            _children.Clear();
        }
    }

    public class Controller
    {
        private int _selectedIndex;
        public string name { get; set; }
        public GComponent parent { get; internal set; }
        public List<string> pageNames { get; } = new List<string>();
        public EventListener onChanged { get; } = new EventListener(null, "onChanged");

        public int pageCount => pageNames.Count;

        public int selectedIndex
        {
            get => _selectedIndex;
            set
            {
                if (value < -1 || value >= pageNames.Count) throw new IndexOutOfRangeException("Controller " + name + " has no page " + value);
                if (_selectedIndex == value) return;
                _selectedIndex = value;
                onChanged.Call();
            }
        }

        public string selectedPage
        {
            get => _selectedIndex < 0 || _selectedIndex >= pageNames.Count ? null : pageNames[_selectedIndex];
            set
            {
                int index = pageNames.IndexOf(value);
                // As in FairyGUI, an unknown page name selects the first page.
                selectedIndex = index < 0 ? 0 : index;
            }
        }
    }

    public delegate void PlayCompleteCallback();
    public delegate void TransitionHook();

    /// <summary>A timeline of the layout: it plays over its duration, firing its labelled hooks.</summary>
    public class Transition
    {
        private readonly Dictionary<string, float> _labels = new Dictionary<string, float>();
        private readonly Dictionary<string, TransitionHook> _hooks = new Dictionary<string, TransitionHook>();
        private PlayCompleteCallback _onComplete;
        private int _times;
        private float _elapsed;
        private float _delay;

        public float duration { get; set; }
        public float timeScale { get; set; } = 1f;
        public GComponent owner { get; internal set; }
        public bool playing { get; private set; }

        public void AddLabel(string label, float time) => _labels[label] = time;

        public void SetHook(string label, TransitionHook callback) => _hooks[label] = callback;

        /// <summary>The values of the labelled keyframe; nothing is drawn, so they are only kept.</summary>
        public void SetValue(string label, params object[] values) => _values[label] = values;

        private readonly Dictionary<string, object[]> _values = new Dictionary<string, object[]>();

        public void ClearHooks() => _hooks.Clear();

        public void Play() => Play(1, 0, null);

        public void Play(PlayCompleteCallback onComplete) => Play(1, 0, onComplete);

        public void Play(int times, float delay, PlayCompleteCallback onComplete)
        {
            Stop(false, false);
            _times = times == 0 ? 1 : times;
            _delay = delay;
            _elapsed = 0;
            _onComplete = onComplete;
            playing = true;
            Engine.AddSystem(Update);
        }

        public void Stop() => Stop(true, false);

        /// <summary>
        /// setToComplete is ignored in this stub. When it is true, FairyGUI moves the transition's
        /// items to their end values.
        /// </summary>
        public void Stop(bool setToComplete, bool processCallback)
        {
            if (!playing) return;
            playing = false;
            Engine.systems.Remove(Update);
            PlayCompleteCallback callback = _onComplete;
            _onComplete = null;
            if (processCallback) callback?.Invoke();
        }

        private void Update(float dt)
        {
            if (_delay > 0)
            {
                _delay -= dt;
                if (_delay > 0) return;
                dt = -_delay;
            }
            float before = _elapsed;
            _elapsed += dt * timeScale;
            foreach (var label in _labels)
            {
                if ((before == 0 || label.Value > before) && label.Value <= _elapsed)
                {
                    if (_hooks.TryGetValue(label.Key, out TransitionHook hook)) hook?.Invoke();
                    if (!playing) return;
                }
            }
            if (_elapsed < duration) return;
            if (_times > 0 && --_times == 0)
            {
                Stop(true, true);
                return;
            }
            _elapsed = 0;
        }
    }
}
