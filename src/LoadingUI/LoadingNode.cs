using FairyGUI;
using FairyGUI.Utils;

namespace LoadingUI
{
    /// <summary>
    /// The scene-change overlay; the window reads none of its children.
    /// </summary>
    public class LoadingNode : GComponent
    {
        public const string URL = "ui://l0ad1nguvt0";

        public static LoadingNode CreateInstance()
        {
            return (LoadingNode)UIPackage.CreateObject("LoadingUI", "LoadingNode");
        }
    }

    public class LoadingUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(LoadingNode.URL, typeof(LoadingNode));
        }
    }
}
