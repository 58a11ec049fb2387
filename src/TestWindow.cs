/*
 * A minimal popup that loads the TestNode component from the TestUI package. It registers the
 * package as a UI source on construction and removes it in Dispose; OnInit adds nothing beyond the
 * base.
 */
using FairyGUI;
using TestUI;

/// <summary>
/// TestWindow
/// </summary>
public class TestWindow : PopupWindow<TestNode>
{
    private BaseUISource _uiSource;

    public TestWindow() : base()
    {
        this._uiSource = new BaseUISource(true, new string[] { "TestUI" });
        this.AddUISource(_uiSource);
        this.PackageName = "TestUI";
        this.ResourceName = "TestNode";
    }

    public override void Dispose()
    {
        this._uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
    }
}
