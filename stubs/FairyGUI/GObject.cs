// Stand-in for FairyGUI's display tree (FairyGUI): GObject with its geometry, state and events,
// and the tweens it starts. Nothing is drawn; the host prints the tree.
using UnityEngine;

namespace FairyGUI
{
    public class DisplayObject
    {
        public GObject gOwner { get; internal set; }
    }

    public class Container : DisplayObject { }

    public class GObject : EventDispatcher
    {
        private float _x;
        private float _y;
        private float _width;
        private float _height;
        private float _alpha = 1f;
        private bool _visible = true;

        public string name { get; set; } = string.Empty;
        public GComponent parent { get; internal set; }
        public PackageItem packageItem { get; internal set; }
        public DisplayObject displayObject { get; internal set; }
        public bool isDisposed { get; private set; }
        public float scaleX { get; set; } = 1f;
        public float scaleY { get; set; } = 1f;
        public float pivotX { get; set; }
        public float pivotY { get; set; }
        public float rotation { get; set; }
        public bool touchable { get; set; } = true;
        public bool grayed { get; set; }
        public float initWidth { get; internal set; }
        public float initHeight { get; internal set; }

        public EventListener onClick { get; }
        public EventListener onTouchBegin { get; }
        public EventListener onTouchMove { get; }
        public EventListener onTouchEnd { get; }
        public EventListener onAddedToStage { get; }
        public EventListener onRemovedFromStage { get; }
        public EventListener onDragStart { get; }
        public EventListener onDragMove { get; }
        public EventListener onDragEnd { get; }
        public EventListener onSizeChanged { get; }
        public EventListener onPositionChanged { get; }

        public GObject()
        {
            displayObject = new Container { gOwner = this };
            onClick = new EventListener(this, "onClick");
            onTouchBegin = new EventListener(this, "onTouchBegin");
            onTouchMove = new EventListener(this, "onTouchMove");
            onTouchEnd = new EventListener(this, "onTouchEnd");
            onAddedToStage = new EventListener(this, "onAddedToStage");
            onRemovedFromStage = new EventListener(this, "onRemovedFromStage");
            onDragStart = new EventListener(this, "onDragStart");
            onDragMove = new EventListener(this, "onDragMove");
            onDragEnd = new EventListener(this, "onDragEnd");
            onSizeChanged = new EventListener(this, "onSizeChanged");
            onPositionChanged = new EventListener(this, "onPositionChanged");
        }

        public float x { get => _x; set => SetXY(value, _y); }
        public float y { get => _y; set => SetXY(_x, value); }
        public Vector2 xy { get => new Vector2(_x, _y); set => SetXY(value.x, value.y); }

        public void SetXY(float xv, float yv)
        {
            if (_x == xv && _y == yv) return;
            _x = xv;
            _y = yv;
            HandlePositionChanged();
            onPositionChanged.Call();
        }

        protected virtual void HandlePositionChanged() { }

        public float width { get => _width; set => SetSize(value, _height); }
        public float height { get => _height; set => SetSize(_width, value); }
        public Vector2 size { get => new Vector2(_width, _height); set => SetSize(value.x, value.y); }
        public float actualWidth => _width * scaleX;
        public float actualHeight => _height * scaleY;

        public void SetSize(float wv, float hv) => SetSize(wv, hv, false);

        /// <summary>
        /// ignorePivot has no effect in this stub, and x and y never move. In FairyGUI, when the
        /// pivot is set and not used as anchor, a size change shifts the position by the pivot
        /// times the change so the pivot point stays in place, unless ignorePivot is true.
        /// </summary>
        public virtual void SetSize(float wv, float hv, bool ignorePivot)
        {
            if (_width == wv && _height == hv) return;
            _width = wv;
            _height = hv;
            HandleSizeChanged();
            onSizeChanged.Call();
        }

        protected virtual void HandleSizeChanged() { }

        public Vector2 scale { get => new Vector2(scaleX, scaleY); set => SetScale(value.x, value.y); }

        public void SetScale(float sx, float sy)
        {
            scaleX = sx;
            scaleY = sy;
        }

        public Vector2 pivot { get => new Vector2(pivotX, pivotY); set => SetPivot(value.x, value.y); }

        public void SetPivot(float px, float py) => SetPivot(px, py, false);

        public void SetPivot(float px, float py, bool asAnchor)
        {
            pivotX = px;
            pivotY = py;
            pivotAsAnchor = asAnchor;
        }

        public bool pivotAsAnchor { get; private set; }

        public float alpha { get => _alpha; set => _alpha = value; }

        public bool visible { get => _visible; set => _visible = value; }

        // The display gear of the layout: shown only on these pages of the parent's controller.
        internal string gearController;
        internal string[] gearPages;

        /// <summary>Visible, and shown on the current page of its display gear.</summary>
        public bool internalVisible
        {
            get
            {
                if (!_visible) return false;
                Controller c = gearController == null ? null : parent?.GetController(gearController);
                return c == null || System.Array.IndexOf(gearPages, c.selectedPage) >= 0;
            }
        }

        public bool enabled { get => !grayed && touchable; set { grayed = !value; touchable = value; } }

        public bool onStage => this is GRoot || (parent != null && parent.onStage);

        public bool draggable { get; set; }

        public virtual string text { get => null; set { } }
        public virtual string icon { get => null; set { } }

        public string resourceURL => packageItem == null ? null : "ui://" + packageItem.owner.id + packageItem.id;

        public GComponent asCom => this as GComponent;
        public GGraph asGraph => this as GGraph;

        /// <summary>Maps a point of this object into its parent's space, around the pivot.</summary>
        internal Vector2 ToParent(Vector2 p)
        {
            var pv = new Vector2(pivotX * _width, pivotY * _height);
            Vector2 origin = pivotAsAnchor ? xy - pv : xy;
            return new Vector2(origin.x + pv.x + (p.x - pv.x) * scaleX, origin.y + pv.y + (p.y - pv.y) * scaleY);
        }

        internal Vector2 FromParent(Vector2 p)
        {
            var pv = new Vector2(pivotX * _width, pivotY * _height);
            Vector2 origin = pivotAsAnchor ? xy - pv : xy;
            return new Vector2(pv.x + (p.x - origin.x - pv.x) / (scaleX == 0 ? 1 : scaleX), pv.y + (p.y - origin.y - pv.y) / (scaleY == 0 ? 1 : scaleY));
        }

        public Vector2 LocalToGlobal(Vector2 pt)
        {
            // The walk stops below GRoot, so GRoot's own position and scale never apply. In
            // FairyGUI the result is in stage space, which includes GRoot's content scale.
            for (GObject o = this; o != null && !(o is GRoot); o = o.parent) pt = o.ToParent(pt);
            return pt;
        }

        public Vector2 GlobalToLocal(Vector2 pt)
        {
            if (parent != null && !(this is GRoot)) pt = parent.GlobalToLocal(pt);
            return this is GRoot ? pt : FromParent(pt);
        }

        public Vector2 TransformPoint(Vector2 pt, GObject targetSpace)
        {
            Vector2 g = LocalToGlobal(pt);
            return targetSpace == null ? g : targetSpace.GlobalToLocal(g);
        }

        public void RemoveFromParent() => parent?.RemoveChild(this);

        /// <summary>
        /// Empty in this stub. In FairyGUI it makes the batching of the display objects be worked
        /// out again.
        /// </summary>
        public void InvalidateBatchingState() { }

        /// <summary>
        /// The display object is left as it is here, unlike FairyGUI, which disposes it along with
        /// the object.
        /// </summary>
        public virtual void Dispose()
        {
            if (isDisposed) return;
            isDisposed = true;
            RemoveFromParent();
            GTween.Kill(this);
        }

        internal virtual void NotifyStage(bool added)
        {
            (added ? onAddedToStage : onRemovedFromStage).Call();
        }

        public GTweener TweenMove(Vector2 endValue, float duration) => GTween.To(xy, endValue, duration, v => xy = v, this);
        public GTweener TweenMoveY(float endValue, float duration) => GTween.To(_y, endValue, duration, v => y = v, this);
        public GTweener TweenScale(Vector2 endValue, float duration) => GTween.To(scale, endValue, duration, v => scale = v, this);
        public GTweener TweenFade(float endValue, float duration) => GTween.To(_alpha, endValue, duration, v => alpha = v, this);
    }
}
