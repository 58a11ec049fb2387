using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;
using Data;
using GameSDK;
using EducationUI;
using RebirthUI;

public class RebirthWindow : PopupWindow<RebirthMainNode>
{
    private BaseUISource _uiSource;
    private EventData _eventData;

    public RebirthWindow(EventData eventData)
    {
        _uiSource = new BaseUISource(true, new[] {"RebirthUI"});
        AddUISource(_uiSource);
        PackageName = "RebirthUI";
        ResourceName = "RebirthMainNode";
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
        this.mainNode.adapterNode.mainNode.tripleBtn.onClick.Add(goEvent);
        this.mainNode.adapterNode.mainNode.deseLabel.text = Common.LocalizedStringForKey("RebirthRuleKey");
    }

    private void goEvent()
    {
#if !UNITY_EDITOR
		ChannelManager.Instance.TrackingClickButton(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, "rebirth_click", _eventData.id);
		TTrackerSDKManager. Instance.LogStartPlay(EducationNode.Instance.mainData.userData.userLevel, "进入区域",_eventData.id);
#endif
        EventData eventData = _eventData;
        CloseBtnEvent();
        DataHandler<EventDataHandler>.Instance.updateLastOfflineTime(EducationNode.Instance.mainData.currentEventData);
        Common.SetStringToUserDefaults(eventData.config.Key, "currentSceneName");
        EducationNode.Instance.mainData.unlockEventById(eventData.id);
        SingletonData<PopupManager>.Instance.ReloadEducationScene(eventData.config.Key);
        if (SingletonData<NotificationManager>.Instance.GetNotificationsAllowed())
        {
            SingletonData<NotificationManager>.Instance.ScheduleLogin();
        }
    }

    public override void CloseBtnEvent()
    {
        base.CloseBtnEvent();
    }
}
