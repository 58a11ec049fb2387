using FairyGUI;

/// <summary>
/// The FairyGUI packages a window needs, loaded from Resources/UI before the window builds itself
/// and removed when it is disposed. A package that was already loaded (a common one, or another
/// window's) stays.
/// </summary>
public class BaseUISource : IUISource
{
    public const string PackageFolder = "UI/";

    private readonly string[] _packageNames;
    private readonly System.Collections.Generic.List<string> _addedPackageNames = new System.Collections.Generic.List<string>();

    public string fileName { get; set; }

    public bool loaded { get; private set; }

    public BaseUISource(bool fromResources, params string[] packageNames)
    {
        _packageNames = packageNames;
        fileName = packageNames[0];
    }

    public void Load(UILoadCallback callback)
    {
        foreach (string packageName in _packageNames)
        {
            if (UIPackage.GetByName(packageName) == null)
            {
                _addedPackageNames.Add(packageName);
            }
            UIPackage.AddPackage(PackageFolder + packageName);
        }
        loaded = true;
        callback();
    }

    public void RemovePackage()
    {
        if (!loaded)
        {
            return;
        }
        foreach (string packageName in _addedPackageNames)
        {
            if (UIPackage.GetByName(packageName) != null)
            {
                UIPackage.RemovePackage(packageName);
            }
        }
        _addedPackageNames.Clear();
        loaded = false;
    }
}
