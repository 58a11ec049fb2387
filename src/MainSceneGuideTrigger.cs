/// <summary>
/// Reports the guide as triggered only when the popup manager has no top window.
/// </summary>
public class MainSceneGuideTrigger : GuideTrigger
{
    protected override void CheckTrigger()
    {
        Triggered = false;
        if (SingletonData<PopupManager>.Instance.GetTopWindow() != null) return;
        Triggered = true;
    }
}
