/*
 * Shows a popup for an event that cannot be entered yet. For a locked event it tells which level
 * to reach in the previous event, taken from getLastEventData. Any other status gets a generic
 * coming-soon text.
 */
using UnityEngine;
using FairyGUI;
using Stores;

public class ComingSoonWindow : PopupWindow<ComingSoonUI.ComingSoonMainNode>
{
    BaseUISource _uiSource;
    EventData _eventData;

    public ComingSoonWindow(EventData eventData)
    {
        _uiSource = new BaseUISource(true, "ComingSoonUI");
        AddUISource(_uiSource);
        PackageName = "ComingSoonUI";
        ResourceName = "ComingSoonMainNode";
        _eventData = eventData;
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        // The only button just closes the window.
        mainNode.adapterNode.mainNode.doubleBtn.onClick.Add(CloseBtnEvent);
        // Looked up for every status but used only in the Lock branch, where it must be non-null.
        var preEventData = educationData.getLastEventData(_eventData);
        if (_eventData.status == EventStatus.Lock)
        {
            mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("LOCKED");
            var name = Common.LocalizedStringForKey(_eventData.objectConfig.Tips);
            var preName = Common.LocalizedStringForKey(preEventData.objectConfig.Tips);
            // The placeholders are filled out of order: {0} is the previous event's name, {1} the
            // unlock level and {2} this event's name.
            var desc = string.Format(Common.LocalizedStringForKey("REACH LV.{1} IN {0} TO UNLOCK {2}. FIND OUT MORE DISASTERS!"), preName, _eventData.config.UnlockLevel, name);
            mainNode.adapterNode.mainNode.descLabel.text = desc;
        }
        else
        {
            mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("COMING SOON!");
            mainNode.adapterNode.mainNode.descLabel.text = Common.LocalizedStringForKey("COMING SOON DESC");
        }
    }

   
}
