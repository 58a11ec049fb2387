/*
 * Runs the base guide check each time a popup window hides; it registers on construction with
 * itself as the key and unregisters in ClearNotification.
 */
using GameLib.NotificationCenter;

public class PopupCloseGuideTrigger : GuideTrigger
{
    public PopupCloseGuideTrigger()
    {
        NotificationCenter.Default.Register("PopupWindowOnHideNotification", this, triggerEvent);
    }

    private void triggerEvent(NotificationMessage msg)
    {
        string popupWindowName = msg.UserInfo.ToString();
        // A null or empty ResourceName reacts to every popup; otherwise only the named window's
        // hide counts.
        if (GuideConfig.Trigger.ResourceName == null || GuideConfig.Trigger.ResourceName.Length == 0 || GuideConfig.Trigger.ResourceName == popupWindowName)
        {
            CheckCanOperation();
        }
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("PopupWindowOnHideNotification", this, triggerEvent);
    }

    protected override void CheckTrigger()
    {
        // Triggered stays false while another popup remains on top.
        Triggered = false;
        if (SingletonData<PopupManager>.Instance.GetTopWindow() != null) return;
        Triggered = true;
    }
}
