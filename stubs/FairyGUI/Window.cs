// Stand-in for FairyGUI's root, windows and stage input (FairyGUI): GRoot with the window stack and
// modal layer, Window with its UI sources and show/hide flow, and Stage, which turns the host's
// touches into touch, drag and click events on the objects under them.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void UILoadCallback();

    /// <summary>The UI's global settings: the font of texts that name none.</summary>
    public static class UIConfig
    {
        public static string defaultFont = string.Empty;
    }

    public interface IUISource
    {
        string fileName { get; set; }
        bool loaded { get; }
        void Load(UILoadCallback callback);
    }

    public class Window : GComponent
    {
        private readonly List<IUISource> _uiSources = new List<IUISource>();
        private GComponent _contentPane;
        private bool _inited;

        public bool modal { get; set; }
        public GRoot root => GRoot.inst;
        public bool isShowing => parent != null;

        public GComponent contentPane
        {
            get => _contentPane;
            set
            {
                if (_contentPane == value) return;
                if (_contentPane != null) RemoveChild(_contentPane);
                _contentPane = value;
                if (value == null) return;
                AddChild(value);
                // Unlike FairyGUI, the pane is not tied to the window by a size relation here, so
                // a later resize of either one does not carry over to the other.
                SetSize(value.width, value.height);
            }
        }

        public void AddUISource(IUISource source) => _uiSources.Add(source);

        public void Hide()
        {
            if (isShowing) DoHideAnimation();
        }

        public void HideImmediately() => root.HideWindowImmediately(this);

        internal void Shown()
        {
            if (_inited)
            {
                DoShowAnimation();
                return;
            }
            // The flag is set before the sources finish loading, so a second Shown while they load
            // runs DoShowAnimation before OnInit; FairyGUI marks the window inited only once
            // loading ends and ignores a show that comes while loading.
            _inited = true;
            var pending = new List<IUISource>(_uiSources.FindAll(s => !s.loaded));
            if (pending.Count == 0)
            {
                Init();
                return;
            }
            foreach (IUISource source in pending.ToArray())
            {
                source.Load(() =>
                {
                    pending.Remove(source);
                    if (pending.Count == 0) Init();
                });
            }
        }

        private void Init()
        {
            OnInit();
            if (isShowing) DoShowAnimation();
        }

        protected virtual void OnInit() { }

        protected virtual void OnShown() { }

        protected virtual void OnHide() { }

        protected virtual void DoShowAnimation() => OnShown();

        protected virtual void DoHideAnimation() => HideImmediately();

        internal void Hidden() => OnHide();

        public override void Dispose()
        {
            if (isDisposed) return;
            if (parent != null) HideImmediately();
            base.Dispose();
        }
    }

    public class GRoot : GComponent
    {
        private static GRoot _inst;
        private GGraph _modalLayer;

        public static GRoot inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new GRoot { name = "GRoot" };
                    _inst.SetSize(Screen.width, Screen.height);
                    Engine.AddSystem(dt => _inst.UpdateTree());
                }
                return _inst;
            }
        }

        public bool soundEnabled { get; private set; } = true;

        public GGraph modalLayer
        {
            get
            {
                if (_modalLayer == null)
                {
                    _modalLayer = new GGraph { name = "modalLayer" };
                    _modalLayer.DrawRect(width, height, 0, Color.white, new Color(0, 0, 0, 0.4f));
                }
                return _modalLayer;
            }
        }

        public bool hasModalWindow => _modalLayer != null && _modalLayer.parent != null;

        /// <summary>As in FairyGUI, the window builds itself (OnInit, which may make it modal) as it
        /// is added, before the modal layer is placed.</summary>
        public void ShowWindow(Window win)
        {
            // FairyGUI also focuses the window and moves it back onto the screen when it lies past
            // an edge; this stub only adds it.
            AddChild(win);
            win.Shown();
            AdjustModalLayer();
        }

        public void HideWindowImmediately(Window win) => HideWindowImmediately(win, false);

        public void HideWindowImmediately(Window win, bool dispose)
        {
            if (win.parent == this)
            {
                RemoveChild(win);
                win.Hidden();
                AdjustModalLayer();
            }
            if (dispose && !win.isDisposed) win.Dispose();
        }

        private void AdjustModalLayer()
        {
            GGraph layer = modalLayer;
            if (layer.parent != null) RemoveChild(layer);
            for (int i = numChildren - 1; i >= 0; i--)
            {
                if (GetChildAt(i) is Window w && w.modal)
                {
                    layer.SetSize(width, height);
                    AddChildAt(layer, i);
                    return;
                }
            }
        }

        public void EnableSound() => soundEnabled = true;

        public void DisableSound() => soundEnabled = false;
    }

    /// <summary>The stage: takes touches in GRoot coordinates and dispatches them.</summary>
    public class Stage : Container
    {
        private static Stage _inst;
        private GObject _touchTarget;
        private GObject _dragging;
        private Vector2 _touchStart;
        private Vector2 _dragOrigin;

        public static Stage inst => _inst ??= new Stage();

        public EventListener onTouchBegin { get; }
        public EventListener onTouchMove { get; }
        public EventListener onTouchEnd { get; }
        internal InputEvent lastInput { get; private set; } = new InputEvent();

        private Stage()
        {
            var dispatcher = new EventDispatcher();
            onTouchBegin = new EventListener(dispatcher, "onTouchBegin");
            onTouchMove = new EventListener(dispatcher, "onTouchMove");
            onTouchEnd = new EventListener(dispatcher, "onTouchEnd");
        }

        /// <summary>The deepest visible, touchable object under a point of GRoot.</summary>
        public GObject HitTest(Vector2 global) => HitTest(GRoot.inst, global);

        private static GObject HitTest(GObject obj, Vector2 global)
        {
            if (!obj.internalVisible || !obj.touchable) return null;
            Vector2 local = obj.GlobalToLocal(global);
            bool inside = local.x >= 0 && local.y >= 0 && local.x < obj.width && local.y < obj.height;
            if (obj is GComponent com)
            {
                for (int i = com.numChildren - 1; i >= 0; i--)
                {
                    GObject hit = HitTest(com.GetChildAt(i), global);
                    if (hit != null) return hit;
                }
                return inside && (com.opaque || com is GButton || com is GRoot) ? obj : null;
            }
            return inside && !(obj is GGroup) ? obj : null;
        }

        public void TouchBegin(Vector2 global) => TouchBegin(global, HitTest(global));

        /// <summary>Starts a touch on a given object, as when it is tapped where it lies.</summary>
        public void TouchBegin(Vector2 global, GObject target)
        {
            SetPosition(global);
            _touchTarget = target;
            _touchStart = global;
            _dragging = null;
            onTouchBegin.Call(target);
            if (target != null) Bubble(target, "onTouchBegin", l => l.onTouchBegin);
        }

        public void TouchMove(Vector2 global)
        {
            SetPosition(global);
            onTouchMove.Call(_touchTarget);
            if (_touchTarget == null) return;
            // The 2-pixel threshold is FairyGUI's mouse value, applied here to every touch;
            // FairyGUI uses the larger UIConfig.touchDragSensitivity for touch screens.
            if (_dragging == null && Vector2.Distance(global, _touchStart) > 2)
            {
                for (GObject o = _touchTarget; o != null; o = o.parent)
                {
                    if (!o.draggable) continue;
                    _dragging = o;
                    _dragOrigin = o.xy;
                    o.onDragStart.Call();
                    break;
                }
            }
            if (_dragging != null)
            {
                GComponent p = _dragging.parent;
                Vector2 delta = p == null ? global - _touchStart : p.GlobalToLocal(global) - p.GlobalToLocal(_touchStart);
                _dragging.xy = _dragOrigin + delta;
                _dragging.onDragMove.Call();
            }
            else
            {
                Bubble(_touchTarget, "onTouchMove", l => l.onTouchMove);
            }
        }

        public void TouchEnd(Vector2 global)
        {
            SetPosition(global);
            GObject target = _touchTarget;
            _touchTarget = null;
            onTouchEnd.Call(target);
            if (target == null) return;
            if (_dragging != null)
            {
                GObject dragged = _dragging;
                _dragging = null;
                dragged.onDragEnd.Call();
                return;
            }
            Bubble(target, "onTouchEnd", l => l.onTouchEnd);
            Bubble(target, "onClick", l => l.onClick);
        }

        /// <summary>A tap: touch begin and end on the object, at its centre. An object that is not
        /// touchable, or inside one that is not, or under the modal layer, takes no touch.</summary>
        public void Tap(GObject target)
        {
            GObject top = target;
            for (GObject o = target; o != null; o = o.parent)
            {
                if (!o.touchable) return;
                if (o.parent == GRoot.inst) top = o;
            }
            if (GRoot.inst.hasModalWindow && GRoot.inst.GetChildIndex(top) < GRoot.inst.GetChildIndex(GRoot.inst.modalLayer)) return;
            Vector2 centre = target.LocalToGlobal(new Vector2(target.width / 2, target.height / 2));
            TouchBegin(centre, target);
            TouchEnd(centre);
        }

        private void SetPosition(Vector2 global)
        {
            lastInput = new InputEvent { position = global };
        }

        /// <summary>Calls the event on the object, then on each parent.</summary>
        private void Bubble(GObject target, string type, System.Func<GObject, EventListener> listener)
        {
            var context = new EventContext { type = type, inputEvent = lastInput };
            for (GObject o = target; o != null; o = o.parent)
            {
                if (o.onStage) listener(o).Invoke(context);
            }
        }
    }
}
