using FairyGUI;

/// <summary>
/// The FairyGUI packages a window is made of (Window.AddUISource): Load adds them from
/// Resources/UI when the window is first shown, RemovePackage removes them when it goes.
/// </summary>
public class BaseUISource : IUISource
{
    private readonly string[] _packageNames;

    public string fileName { get; set; }

    public bool loaded { get; private set; }

    /// <summary>
    /// flag is unused.
    /// </summary>
    public BaseUISource(bool flag, params string[] packageNames)
    {
        _packageNames = packageNames;
        fileName = packageNames[0];
    }

    public void Load(UILoadCallback callback)
    {
        foreach (string packageName in _packageNames)
        {
            UIPackage.AddPackage("UI/" + packageName);
        }
        loaded = true;
        callback();
    }

    public void Cancel()
    {
    }

    public void RemovePackage()
    {
        if (!loaded)
        {
            return;
        }
        foreach (string packageName in _packageNames)
        {
            UIPackage.RemovePackage(packageName);
        }
        loaded = false;
    }
}
