// Stand-in for FairyGUI's packages (FairyGUI, FairyGUI.Utils): each package is one plain layout
// file, Resources/UI/<name>.xml, that lists its components and, in display order, their children
// with name and type. CreateObject builds a component from it (extension classes registered with
// UIObjectFactory first), then calls ConstructFromXML. No art is loaded: images are blank.
//
// <package id="i5c3g3ls" name="EducationUI">
//   <component id="b324tadj1e" name="LevelNode" size="200,60" extention="Button|Label|ProgressBar">
//     <controller name="c1" pages="a,b" selected="0"/>
//     <image name="bg"/>  <text name="levelLabel" text="1" xy="10,0" size="80,40"/>
//     <component name="goldNode" src="GoldNode" pkg="CommonUI"/>  (src: item id or name)
//     <component name="tab1" src="TabBtn" controller="c1" page="b"/>  (a tap selects page b of c1)
//     <list name="list" defaultItem="ui://EducationUI/MenuCellNode" layout="row"/>  (column if none)
//     <image name="tick" gear="status:tick,done"/>  (shown only on those pages of controller status)
//     <transition name="t0" duration="0.5" labels="boomEvent:0.2"/>
//   </component>
// </package>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI.Utils
{
    public class XML
    {
        private readonly XElement _element;

        public XML(XElement element) { _element = element; }

        public XML(string text) { _element = XElement.Parse(text); }

        public string text => _element.Value;

        public string GetAttribute(string attrName, string defValue = null) => _element.Attribute(attrName)?.Value ?? defValue;

        public IEnumerable<XML> Elements() => _element.Elements().Select(e => new XML(e));
    }
}

namespace FairyGUI
{
    public class PackageItem
    {
        public UIPackage owner { get; internal set; }
        public string id { get; internal set; }
        public string name { get; internal set; }
        public string extension { get; internal set; }
        internal XElement xml;
    }

    public static class UIObjectFactory
    {
        private static readonly Dictionary<string, Type> _extensions = new Dictionary<string, Type>();

        public static void SetPackageItemExtension(string url, Type type) => _extensions[url] = type;

        internal static Type GetExtension(string url) => url != null && _extensions.TryGetValue(url, out Type t) ? t : null;
    }

    public class UIPackage
    {
        private static readonly Dictionary<string, UIPackage> _packages = new Dictionary<string, UIPackage>();
        private readonly Dictionary<string, PackageItem> _items = new Dictionary<string, PackageItem>();

        public string id { get; private set; }
        public string name { get; private set; }
        public string assetPath { get; private set; }

        private static readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

        /// <summary>
        /// The translated texts of the layouts, &lt;string name="componentId-childName"&gt;; a text
        /// with no translation stays as the layout holds it. Objects built later use them.
        /// </summary>
        public static void SetStringsSource(XML source)
        {
            _strings.Clear();
            foreach (XML el in source.Elements())
            {
                // Translations are matched to a child by its name in this stub. In FairyGUI's
                // strings the key names the child by its element id instead.
                _strings[el.GetAttribute("name")] = el.text;
            }
        }

        /// <summary>Adds the package whose layout file is Resources/assetPath (.xml), once.</summary>
        public static UIPackage AddPackage(string assetPath)
        {
            UIPackage found = _packages.Values.FirstOrDefault(p => p.assetPath == assetPath);
            if (found != null) return found;
            TextAsset asset = Resources.Load<TextAsset>(assetPath);
            if (asset == null) throw new ArgumentException("FairyGUI: package not found: " + assetPath);
            XElement root = XElement.Parse(asset.text);
            var pkg = new UIPackage { id = root.Attribute("id").Value, name = root.Attribute("name").Value, assetPath = assetPath };
            foreach (XElement el in root.Elements("component"))
            {
                var item = new PackageItem { owner = pkg, id = el.Attribute("id").Value, name = el.Attribute("name").Value, extension = el.Attribute("extention")?.Value, xml = el };
                pkg._items[item.id] = item;
            }
            _packages[pkg.id] = pkg;
            return pkg;
        }

        public static void RemovePackage(string packageIdOrName)
        {
            UIPackage pkg = GetById(packageIdOrName) ?? GetByName(packageIdOrName);
            if (pkg == null) throw new ArgumentException("FairyGUI: invalid package name or id: " + packageIdOrName);
            _packages.Remove(pkg.id);
        }

        public static UIPackage GetById(string id) => id != null && _packages.TryGetValue(id, out UIPackage p) ? p : null;

        public static UIPackage GetByName(string name) => _packages.Values.FirstOrDefault(p => p.name == name);

        public PackageItem GetItemByName(string itemName) => _items.Values.FirstOrDefault(i => i.name == itemName);

        public PackageItem GetItem(string itemId) => _items.TryGetValue(itemId, out PackageItem i) ? i : null;

        public static string GetItemURL(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            PackageItem item = pkg?.GetItemByName(resName);
            return item == null ? null : "ui://" + pkg.id + item.id;
        }

        /// <summary>Turns ui://pkgName/resName into the ui://pkgIdItemId form; other URLs stay.</summary>
        public static string NormalizeURL(string url)
        {
            if (url == null || !url.StartsWith("ui://") || url.IndexOf('/', 5) < 0) return url;
            string[] parts = url.Substring(5).Split('/');
            return GetItemURL(parts[0], parts[1]) ?? url;
        }

        public static PackageItem GetItemByURL(string url)
        {
            url = NormalizeURL(url);
            if (url == null || !url.StartsWith("ui://") || url.Length < 13) return null;
            return _packages.Values.Select(p => url.StartsWith("ui://" + p.id) ? p.GetItem(url.Substring(5 + p.id.Length)) : null).FirstOrDefault(i => i != null);
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            PackageItem item = GetByName(pkgName)?.GetItemByName(resName);
            if (item == null) Debug.LogError("FairyGUI: resource not found - " + resName + " in " + pkgName);
            return item == null ? null : Create(item);
        }

        public static GObject CreateObjectFromURL(string url)
        {
            PackageItem item = GetItemByURL(url);
            if (item == null) Debug.LogError("FairyGUI: resource not found - " + url);
            return item == null ? null : Create(item);
        }

        private static GObject Create(PackageItem item)
        {
            Type type = UIObjectFactory.GetExtension("ui://" + item.owner.id + item.id) ?? ExtensionType(item.extension);
            var com = (GComponent)Activator.CreateInstance(type);
            com.packageItem = item;
            com.name = item.name;
            com.ConstructFromResource();
            return com;
        }

        private static Type ExtensionType(string extension)
        {
            return extension switch
            {
                "Button" => typeof(GButton),
                "Label" => typeof(GLabel),
                "ProgressBar" => typeof(GProgressBar),
                "Slider" => typeof(GSlider),
                "ScrollBar" => typeof(GScrollBar),
                "ComboBox" => typeof(GComboBox),
                _ => typeof(GComponent),
            };
        }

        internal static void Construct(GComponent com, PackageItem item) => Construct(com, item.xml, item.owner);

        private static void Construct(GComponent com, XElement xml, UIPackage pkg)
        {
            Apply(com, xml);
            foreach (XElement el in xml.Elements())
            {
                string kind = el.Name.LocalName;
                if (kind == "controller")
                {
                    var c = new Controller { name = el.Attribute("name")?.Value };
                    c.pageNames.AddRange((el.Attribute("pages")?.Value ?? "0").Split(','));
                    com.AddController(c);
                    c.selectedIndex = int.Parse(el.Attribute("selected")?.Value ?? "0");
                    continue;
                }
                if (kind == "transition")
                {
                    var t = new Transition { duration = Float(el, "duration", 0.5f), owner = com };
                    foreach (string label in (el.Attribute("labels")?.Value ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] kv = label.Split(':');
                        t.AddLabel(kv[0], float.Parse(kv[1], CultureInfo.InvariantCulture));
                    }
                    com._transitions.Add(t);
                    continue;
                }
                GObject child = CreateChild(kind, el, pkg);
                Apply(child, el);
                if (el.Attribute("text") != null && _strings.TryGetValue(xml.Attribute("id")?.Value + "-" + child.name, out string translated))
                {
                    child.text = translated;
                }
                if (child is GButton tab && el.Attribute("controller") != null)
                {
                    tab.relatedController = com.GetController(el.Attribute("controller").Value);
                    tab.relatedPageId = el.Attribute("page")?.Value;
                }
                com.AddChild(child);
            }
            if (com is GButton button)
            {
                button.mode = Enum.TryParse(xml.Attribute("mode")?.Value, out ButtonMode mode) ? mode : ButtonMode.Common;
            }
            if (com is GProgressBar bar)
            {
                bar.max = Float(xml, "max", 100);
                bar.value = Float(xml, "value", 0);
            }
            com.ConstructFromXML(new XML(xml));
        }

        private static GObject CreateChild(string kind, XElement el, UIPackage pkg)
        {
            switch (kind)
            {
                case "text": return new GTextField();
                case "richtext": return new GRichTextField();
                case "inputtext": return new GTextInput();
                case "image": return new GImage();
                case "loader": return new GLoader();
                case "movieclip": return new GMovieClip { frameCount = (int)Float(el, "frames", 1) };
                case "graph": return new GGraph();
                case "group": return new GGroup();
                case "list": return new GList { defaultItem = el.Attribute("defaultItem")?.Value, layout = el.Attribute("layout")?.Value == "row" ? ListLayoutType.SingleRow : ListLayoutType.SingleColumn };
                case "component":
                    string src = el.Attribute("src")?.Value;
                    if (src == null)
                    {
                        var anonymous = (GComponent)Activator.CreateInstance(ExtensionType(el.Attribute("extention")?.Value));
                        Construct(anonymous, el, pkg);
                        return anonymous;
                    }
                    string pkgName = el.Attribute("pkg")?.Value;
                    UIPackage owner = pkgName == null ? pkg : GetById(pkgName) ?? GetByName(pkgName);
                    if (owner == null) throw new ArgumentException("FairyGUI: package " + pkgName + " is not added");
                    PackageItem item = owner.GetItem(src) ?? owner.GetItemByName(src);
                    if (item == null) throw new ArgumentException("FairyGUI: no item " + src + " in " + owner.name);
                    return Create(item);
                default: throw new ArgumentException("FairyGUI: unknown layout element " + kind);
            }
        }

        private static void Apply(GObject obj, XElement el)
        {
            if (el.Attribute("name") != null) obj.name = el.Attribute("name").Value;
            if (el.Attribute("xy") != null) obj.xy = Pair(el.Attribute("xy").Value);
            if (el.Attribute("size") != null)
            {
                obj.size = Pair(el.Attribute("size").Value);
                obj.initWidth = obj.width;
                obj.initHeight = obj.height;
            }
            if (el.Attribute("pivot") != null) obj.pivot = Pair(el.Attribute("pivot").Value);
            if (el.Attribute("visible") != null) obj.visible = el.Attribute("visible").Value != "false";
            if (el.Attribute("gear") != null)
            {
                string[] gear = el.Attribute("gear").Value.Split(':');
                obj.gearController = gear[0];
                obj.gearPages = gear[1].Split(',');
            }
            if (el.Attribute("touchable") != null) obj.touchable = el.Attribute("touchable").Value != "false";
            if (el.Attribute("alpha") != null) obj.alpha = Float(el, "alpha", 1);
            if (el.Attribute("draggable") != null) obj.draggable = el.Attribute("draggable").Value == "true";
            if (el.Attribute("opaque") != null && obj is GComponent com) com.opaque = el.Attribute("opaque").Value == "true";
            if (el.Attribute("text") != null) obj.text = el.Attribute("text").Value;
            if (el.Attribute("icon") != null) obj.icon = el.Attribute("icon").Value;
        }

        private static float Float(XElement el, string attr, float def)
        {
            string v = el.Attribute(attr)?.Value;
            return v == null ? def : float.Parse(v, CultureInfo.InvariantCulture);
        }

        private static Vector2 Pair(string value)
        {
            string[] parts = value.Split(',');
            return new Vector2(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }
}
