/*
 * Shows rankings for one event at a time, either daily or weekly. The constructor registers the
 * RankUI package, calls Global.readRank and raises the static Popup flag until Dispose. OnInit
 * wires the four buttons and starts on the current event with the daily view. Prev and next step
 * through event ids 0 to maxEventId with wrap-around, and reloadView shows the event name and
 * either the ranking or an unlock tip.
 */
using Data;
using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;
using CommonUI;
using RankUI;

public class RankWindow : PopupWindow<RankMainNode>
{
    private BaseUISource _uiSource;
    /// <summary>
    /// Static, so it is shared by all instances: true from construction until Dispose.
    /// </summary>
    public static bool Popup;
    private int _eventId;
    private RankControllerType _ctlType;
    private int _maxEventId;
    private int _minEventId;

    public RankWindow()
    {
        _uiSource = new BaseUISource(true, new[] {"RankUI"});
        AddUISource(_uiSource);
        PackageName = "RankUI";
        ResourceName = "RankMainNode";
        Popup = true;
        Global.Instance.readRank();
    }
    
    public override void Dispose()
    {
        Popup = false;
        // Removes the package registered through _uiSource in the constructor.
        _uiSource.RemovePackage();
        base.Dispose();
    }
    
    protected override void OnInit()
    {
        base.OnInit();
        mainNode.adapterNode.mainNode.dailyBtn.onClick.Add(dailyBtnEvent);
        mainNode.adapterNode.mainNode.weeklyBtn.onClick.Add(weeklyBtnEvent);
        mainNode.adapterNode.mainNode.prevBtn.onClick.Add(prevBtnEvent);
        mainNode.adapterNode.mainNode.nextBtn.onClick.Add(nextBtnEvent);
        // Event ids run from 0 to maxEventId inclusive and are used directly as indexes into
        // eventDatas.
        _minEventId = 0;
        _maxEventId = DataHandler<EventDataHandler>.Instance.maxEventId;
        _ctlType = RankControllerType.Day;
        _eventId = educationData.currentEventData.id;
        reloadView(_ctlType, _eventId);
    }

    private void dailyBtnEvent()
    {
        _ctlType = RankControllerType.Day;
        reloadView(_ctlType, _eventId);
    }

    private void weeklyBtnEvent()
    {
        _ctlType = RankControllerType.Week;
        reloadView(_ctlType, _eventId);
    }

    /// <summary>
    /// Wraps around: from 0, prev gives -1, which is below the minimum, so it jumps to maxEventId;
    /// nextBtnEvent wraps maxEventId + 1 back to 0.
    /// </summary>
    private void prevBtnEvent()
    {
        _eventId--;
        if (_eventId < _minEventId)
        {
            _eventId = _maxEventId;
        }

        reloadView(_ctlType, _eventId);
    }

    private void nextBtnEvent()
    {
        _eventId++;
        if (_eventId > _maxEventId)
        {
            _eventId = _minEventId;
        }

        reloadView(_ctlType, _eventId);
    }

    private void reloadView(RankControllerType type, int eventId)
    {
        EventData eventData = DataHandler<EventDataHandler>.Instance.eventDatas[eventId];
        
        mainNode.adapterNode.mainNode.eventNameLabel.text = Common.LocalizedStringForKey(eventData.objectConfig.Tips);
        // Unlocked events switch the status controller to page 1 and show the ranking; others
        // switch to page 0 with a tip, and joinedNode is reloaded either way.
        if (eventData.status == (int) EventData.Status.Unlocked)
        {
            mainNode.adapterNode.mainNode.joinedNode.status.selectedIndex = 1;
            mainNode.adapterNode.mainNode.joinedNode.reloadView(type, eventId);
        }
        else
        {
            int level = eventData.config.UnlockLevel;
            string levelTip = Common.LocalizedStringForKey(educationData.getLastEventData(eventData).objectConfig.Tips);
            string eventTip = Common.LocalizedStringForKey(eventData.objectConfig.Tips);
            // The template is filled with the name of the event returned by getLastEventData, the
            // unlock level, and this event's name.
            string tip = string.Format(Common.LocalizedStringForKey("在{0}达到{1}级即可解锁{2}区域"), levelTip, level, eventTip);
            mainNode.adapterNode.mainNode.joinedNode.status.selectedIndex = 0;
            mainNode.adapterNode.mainNode.joinedNode.tipsLabel1.text = tip;
            mainNode.adapterNode.mainNode.joinedNode.reloadView(type, eventId);
        }
    }

    public override void CloseBtnEvent()
    {
        base.CloseBtnEvent();
    }
}
