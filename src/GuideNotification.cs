/// <summary>
/// String keys for guide and popup notifications, each identical to its constant's name. The keys
/// cover popup show and hide, guide-layer touches, return-home checks and per-guide check,
/// tab-change, trigger and button-touch events. Renaming a constant while keeping its text leaves
/// existing listeners matched, because only the string value identifies the notification.
/// </summary>
public class GuideNotification
{
	/// <summary>
	/// The popup keys are split by phase: shown, hidden, and about to hide.
	/// </summary>
	public const string PopupWindowOnShowNotification = "PopupWindowOnShowNotification";
	public const string PopupWindowOnHideNotification = "PopupWindowOnHideNotification";
	public const string PopupWindowWillHideNotification = "PopupWindowWillHideNotification";
	public const string TouchGuideLayerMaskNotification = "TouchGuideLayerMaskNotification";
	public const string BackHomeGuideCheckNotification = "BackHomeGuideCheckNotification";
	public const string GuideStepInTouchBlockButtonNotification = "GuideStepInTouchBlockButtonNotification"; 	//新手互動中，當[遮罩阻擋按鈕]被觸發
	/// <summary>
	/// Check keys exist only for guides 2, 3 and 5 through 9.
	/// </summary>
	public const string Guide2CheckNotification = "Guide2CheckNotification";
	public const string Guide3CheckNotification = "Guide3CheckNotification";
	public const string Guide5CheckNotification = "Guide5CheckNotification";
	public const string Guide6CheckNotification = "Guide6CheckNotification";
	public const string Guide7CheckNotification = "Guide7CheckNotification";
	public const string Guide8CheckNotification = "Guide8CheckNotification";
	public const string Guide9CheckNotification = "Guide9CheckNotification";
	/// <summary>
	/// Tab-change keys cover guides 3, 5, 7, 8 and 9.
	/// </summary>
	public const string Guide3ChangeTabNotification = "Guide3ChangeTabNotification";
	public const string Guide5ChangeTabNotification = "Guide5ChangeTabNotification";
	public const string Guide7ChangeTabNotification = "Guide7ChangeTabNotification";
	public const string Guide8ChangeTabNotification = "Guide8ChangeTabNotification";
	public const string Guide9ChangeTabNotification = "Guide9ChangeTabNotification";
	public const string MenuTouchNotification = "MenuTouchNotification";
	public const string AdAutoTouchNotification = "AdAutoTouchNotification"; //召喚後廣告自動按下
	public const string EventRebirthBtnTouchNotification = "EventRebirthBtnTouchNotification"; //轉生結束後是否繼續遊戲
	/// <summary>
	/// From guide 10 onward, keys name specific buttons or triggers instead of a general check.
	/// </summary>
	public const string Guide10TouchBtnNotification = "Guide10TouchBtnNotification";
	public const string Guide11TriggerNotification = "Guide11TriggerNotification";
	public const string Guide11TouchGoBtnNotification = "Guide11TouchGoBtnNotification";
	public const string Guide11TouchBuyBtnNotification = "Guide11TouchBuyBtnNotification";
	/// <summary>
	/// Guide 12 has two separate button keys, so listeners can tell Btn1 touches from Btn2 touches.
	/// </summary>
	public const string Guide12TriggerNotification = "Guide12TriggerNotification";
	public const string Guide12TouchBtn1Notification = "Guide12TouchBtn1Notification";
	public const string Guide12TouchBtn2Notification = "Guide12TouchBtn2Notification";
}
