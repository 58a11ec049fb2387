// Stand-in for FairyGUI's widgets (FairyGUI): text, images, loaders, movie clips, graphs, groups,
// buttons, labels, combo boxes, progress bars and lists. Art is blank; texts, pages and values are
// kept.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public class GTextField : GObject
    {
        private string _text = string.Empty;
        public override string text { get => _text; set => _text = value ?? string.Empty; }
    }

    public class GRichTextField : GTextField { }

    /// <summary>The editable text of an input field.</summary>
    public class InputTextField : DisplayObject
    {
        public EventListener onSubmit { get; internal set; }
    }

    public class GTextInput : GTextField
    {
        public EventListener onChanged { get; }
        public EventListener onFocusIn { get; }
        public EventListener onFocusOut { get; }
        public InputTextField inputTextField { get; }
        public EventListener onSubmit => inputTextField.onSubmit;
        public int caretPosition { get; set; }
        public bool focused { get; private set; }

        public GTextInput()
        {
            onChanged = new EventListener(this, "onChanged");
            onFocusIn = new EventListener(this, "onFocusIn");
            onFocusOut = new EventListener(this, "onFocusOut");
            inputTextField = new InputTextField { gOwner = this, onSubmit = new EventListener(this, "onSubmit") };
        }

        public void RequestFocus()
        {
            focused = true;
            onFocusIn.Call();
        }

        /// <summary>What a player typing into the field does: change the text, submit, leave.</summary>
        public void Type(string value)
        {
            if (!focused) RequestFocus();
            text = value;
            caretPosition = value.Length;
            onChanged.Call();
            onSubmit.Call();
            focused = false;
            onFocusOut.Call();
        }
    }

    public class GImage : GObject { }

    public class GLoader : GObject
    {
        public string url { get; set; }
        public override string icon { get => url; set => url = value; }
    }

    /// <summary>A frame animation without frames to draw: a frame lasts interval seconds.</summary>
    public class GMovieClip : GObject
    {
        private int _start;
        private int _end = -1;
        private int _times;
        private int _endAt = -1;
        private bool _ended;
        private float _elapsed;

        public int frameCount { get; set; } = 1;
        public float interval { get; set; } = 0.1f;
        public int frame { get; set; }
        public float timeScale { get; set; } = 1f;
        public bool playing { get; set; } = true;
        public EventListener onPlayEnd { get; }

        public GMovieClip()
        {
            onPlayEnd = new EventListener(this, "onPlayEnd");
            Engine.AddSystem(Update);
        }

        /// <summary>Plays from start to end, times times (0 for ever), then rests on endAt.</summary>
        public void SetPlaySettings(int start, int end, int times, int endAt)
        {
            _start = start;
            _end = end;
            _times = times;
            _endAt = endAt;
            frame = start;
            _elapsed = 0;
            _ended = false;
        }

        private void Update(float dt)
        {
            if (isDisposed) Engine.systems.Remove(Update);
            if (isDisposed || !playing || _ended) return;
            _elapsed += dt * timeScale;
            while (_elapsed >= interval)
            {
                _elapsed -= interval;
                int last = _end < 0 || _end >= frameCount ? frameCount - 1 : _end;
                if (frame < last)
                {
                    frame++;
                    continue;
                }
                if (_times > 0 && --_times == 0)
                {
                    _ended = true;
                    frame = _endAt < 0 ? last : _endAt;
                    onPlayEnd.Call();
                    return;
                }
                frame = _start;
            }
        }
    }

    public class GoWrapper : DisplayObject
    {
        public GameObject wrapTarget { get; private set; }

        public GoWrapper(GameObject go) { SetWrapTarget(go, false); }

        /// <summary>
        /// cloneMaterial is ignored. In FairyGUI, true makes the wrapper copy the target's
        /// materials so the originals stay unchanged.
        /// </summary>
        public void SetWrapTarget(GameObject target, bool cloneMaterial) { wrapTarget = target; }

        /// <summary>As in FairyGUI, the wrapped object goes with its wrapper.</summary>
        internal void Dispose()
        {
            if (wrapTarget != null) Object.Destroy(wrapTarget);
            wrapTarget = null;
        }
    }

    public class GGraph : GObject
    {
        public DisplayObject nativeObject { get; private set; }

        /// <summary>The object shown in the graph, e.g. a skeleton's wrapper; it becomes the displayObject.</summary>
        public void SetNativeObject(DisplayObject obj)
        {
            nativeObject = obj;
            obj.gOwner = this;
            displayObject = obj;
        }

        /// <summary>
        /// Only the size is applied. The line size and colours are dropped, where FairyGUI draws
        /// the rectangle with them.
        /// </summary>
        public void DrawRect(float aWidth, float aHeight, int lineSize, Color lineColor, Color fillColor)
        {
            SetSize(aWidth, aHeight);
        }

        public override void Dispose()
        {
            (nativeObject as GoWrapper)?.Dispose();
            base.Dispose();
        }
    }

    public class GGroup : GObject { }

    public enum ButtonMode { Common, Check, Radio }

    public class GLabel : GComponent
    {
        public virtual string title
        {
            get => GetChild("title")?.text;
            set
            {
                GObject t = GetChild("title");
                if (t != null) t.text = value;
            }
        }

        public override string text { get => title; set => title = value; }

        public override string icon
        {
            get => GetChild("icon")?.icon;
            set
            {
                GObject t = GetChild("icon");
                if (t != null) t.icon = value;
            }
        }
    }

    public class GButton : GLabel
    {
        private bool _selected;
        public ButtonMode mode { get; set; } = ButtonMode.Common;
        public bool changeStateOnClick { get; set; } = true;
        public EventListener onChanged { get; }

        public GButton()
        {
            onChanged = new EventListener(this, "onChanged");
            onClick.Add(ClickState);
        }

        /// <summary>The controller whose page a tap selects (a tab or radio button), as set in the layout;
        /// such a radio button is selected while its page is.</summary>
        public Controller relatedController { get; set; }
        public string relatedPageId { get; set; }

        public bool selected
        {
            get => relatedController != null && mode != ButtonMode.Common ? relatedController.selectedPage == relatedPageId : _selected;
            set
            {
                if (mode == ButtonMode.Common) return;
                _selected = value;
                Controller c = GetController("button");
                // The page is picked by index 1 or 0 here. FairyGUI picks the controller's page by
                // its name, such as down or up.
                if (c != null && c.pageCount > 1) c.selectedIndex = value ? 1 : 0;
            }
        }

        private void ClickState()
        {
            bool wasSelected = selected;
            if (relatedController != null) relatedController.selectedPage = relatedPageId;
            if (!changeStateOnClick || mode == ButtonMode.Common) return;
            if (mode == ButtonMode.Check || !wasSelected)
            {
                selected = !wasSelected;
                onChanged.Call();
            }
        }
    }

    /// <summary>A drop-down list: value is the entry of values at the selected index of items. A tap
    /// drops the items down over everything ("dropdown", a button named by each item); a tap on one
    /// selects it and calls onChanged.</summary>
    public class GComboBox : GComponent
    {
        private int _selectedIndex = -1;
        public string[] items { get; set; } = new string[0];
        public string[] values { get; set; } = new string[0];
        public EventListener onChanged { get; }

        public GComboBox()
        {
            onChanged = new EventListener(this, "onChanged");
            onClick.Add(ShowDropdown);
        }

        private void ShowDropdown()
        {
            var dropdown = new GComponent { name = "dropdown" };
            for (int i = 0; i < items.Length; i++)
            {
                int index = i;
                var item = new GButton { name = items[i] };
                item.SetSize(width, height);
                item.y = i * height;
                item.onClick.Add(() =>
                {
                    dropdown.Dispose();
                    selectedIndex = index;
                    onChanged.Call();
                });
                dropdown.AddChild(item);
            }
            dropdown.SetSize(width, height * items.Length);
            dropdown.xy = LocalToGlobal(new Vector2(0, height));
            GRoot.inst.AddChild(dropdown);
        }

        public int selectedIndex
        {
            get => _selectedIndex;
            set
            {
                _selectedIndex = value;
                GObject t = GetChild("title");
                if (t != null) t.text = value >= 0 && value < items.Length ? items[value] : string.Empty;
            }
        }

        public string value => _selectedIndex >= 0 && _selectedIndex < values.Length ? values[_selectedIndex] : null;
    }

    public class GProgressBar : GComponent
    {
        private double _value;
        private double _max = 100;
        public double min { get; set; }

        public double value { get => _value; set { _value = value; Refresh(); } }
        public double max { get => _max; set { _max = value; Refresh(); } }

        private void Refresh()
        {
            GObject title = GetChild("title");
            if (title == null) return;
            // The percent is not clamped in this stub, so a value of 150 with max 100 shows 150%.
            // FairyGUI clamps it to the 0 to 1 range first.
            double percent = _max - min == 0 ? 0 : (_value - min) / (_max - min);
            title.text = Mathf.FloorToInt((float)(percent * 100)) + "%";
        }
    }

    public class GSlider : GProgressBar { }

    public class GScrollBar : GComponent { }

    public class ScrollPane
    {
        public float posX { get; set; }
        /// <summary>
        /// ani is ignored, so the position always jumps at once. In FairyGUI, true scrolls there
        /// over time.
        /// </summary>
        public void SetPosX(float value, bool ani) => posX = value;
    }

    public delegate void ListItemRenderer(int index, GObject item);
    public delegate string ListItemProvider(int index);

    public enum ListSelectionMode { Single, None }

    public enum ListLayoutType { SingleColumn, SingleRow }

    /// <summary>A list of items made from its default item or the provider, rendered by index.</summary>
    public class GList : GComponent
    {
        private readonly Dictionary<string, Stack<GObject>> _pool = new Dictionary<string, Stack<GObject>>();
        private int _selectedIndex = -1;

        public string defaultItem { get; set; }
        public ListItemRenderer itemRenderer { get; set; }
        public ListItemProvider itemProvider { get; set; }
        public ListSelectionMode selectionMode { get; set; }
        public ListLayoutType layout { get; set; }
        public EventListener onClickItem { get; }

        public GList()
        {
            onClickItem = new EventListener(this, "onClickItem");
            scrollPane = new ScrollPane();
        }

        /// <summary>
        /// Does nothing in this stub: every item stays a real child. FairyGUI's virtual list
        /// creates objects only for the items in view.
        /// </summary>
        public void SetVirtual() { }

        public int numItems
        {
            get => numChildren;
            set
            {
                while (numChildren > value) RemoveChildToPool(GetChildAt(numChildren - 1));
                for (int i = 0; i < value; i++)
                {
                    string url = itemProvider?.Invoke(i) ?? defaultItem;
                    GObject item = i < numChildren ? GetChildAt(i) : null;
                    if (item == null || item.resourceURL != UIPackage.NormalizeURL(url))
                    {
                        if (item != null) RemoveChildToPool(item);
                        AddChildAt(GetFromPool(url), i);
                    }
                }
                for (int i = 0; i < value; i++) itemRenderer?.Invoke(i, GetChildAt(i));
                float offset = 0;
                foreach (GObject item in GetChildren())
                {
                    item.xy = layout == ListLayoutType.SingleRow ? new Vector2(offset, 0) : new Vector2(0, offset);
                    offset += layout == ListLayoutType.SingleRow ? item.width : item.height;
                }
            }
        }

        public int selectedIndex
        {
            get => _selectedIndex;
            set
            {
                _selectedIndex = value;
                for (int i = 0; i < numChildren; i++)
                {
                    if (GetChildAt(i) is GButton b) b.selected = i == value;
                }
            }
        }

        public int ChildIndexToItemIndex(int index) => index;

        public GObject GetFromPool(string url)
        {
            url = UIPackage.NormalizeURL(url ?? defaultItem);
            if (_pool.TryGetValue(url ?? string.Empty, out Stack<GObject> stack) && stack.Count > 0) return stack.Pop();
            return UIPackage.CreateObjectFromURL(url);
        }

        public void RemoveChildToPool(GObject child)
        {
            RemoveChild(child);
            string key = child.resourceURL ?? string.Empty;
            if (!_pool.TryGetValue(key, out Stack<GObject> stack)) _pool[key] = stack = new Stack<GObject>();
            stack.Push(child);
        }

        public override GObject AddChildAt(GObject child, int index)
        {
            child.onClick.Add(ClickItem);
            return base.AddChildAt(child, index);
        }

        public override GObject RemoveChildAt(int index, bool dispose)
        {
            GetChildAt(index).onClick.Remove(ClickItem);
            return base.RemoveChildAt(index, dispose);
        }

        private void ClickItem(EventContext context)
        {
            var item = (GObject)context.sender;
            if (selectionMode != ListSelectionMode.None) selectedIndex = GetChildIndex(item);
            onClickItem.Call(item);
        }
    }
}
