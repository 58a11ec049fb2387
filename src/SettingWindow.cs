/*
 * Builds the settings popup. It has a language dropdown filled from the localizable config list,
 * toggles for music, sound effects and vibration, restore and subscription buttons, a feedback
 * mail action, and the player name, which opens ModifiedNameWindow for edits. The music and sound
 * handlers flip the stored setting and then call ReloadGameVoiceView so the buttons match the
 * stored values. OnInit subscribes to educationData.modifiedUserName and Dispose removes it, so a
 * rename made in the other popup refreshes this name label.
 */
using System.Collections.Generic;
using SettingUI;
using FairyGUI;
using Security;
using CommonUI;
using UnityEngine.Purchasing;
using GameLib.NotificationCenter;
using GamePurchasing;

/// <summary>
/// SettingWindow
/// </summary>
public class SettingWindow : PopupWindow<SettingMainNode>
{
    private BaseUISource _uiSource;
    private List<LocalizableConfig> _languageList;

    public SettingWindow() : base()
    {
        this._uiSource = new BaseUISource(true, new string[] { "SettingUI" });
        this.AddUISource(_uiSource);
        this.PackageName = "SettingUI";
        this.ResourceName = "SettingMainNode";
    }

    public override void Dispose()
    {
        this._uiSource.RemovePackage();

        this.educationData.modifiedUserName -= this.ReloadNameView;

        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        this.mainNode.adapterNode.mainNode.languageBtn.onChanged.Add(this.LanguageBtnEvent);

        string languageType = Common.GetCurrentLanguage();
        this._languageList = ConfigHandler<LocalizableDataHandler>.Instance.GetLanguageList();

        List<string> itemList = new List<string>();
        List<string> valueList = new List<string>();
        // Items and values are parallel arrays built in list order. selectedIndex is the position
        // of the entry whose FileName equals the current language, and it stays 0 when none match.
        // Example: for a three-entry list where the second matches, selectedIndex is 1; if several
        // entries match, the last one wins.
        int selectedIndex = 0, count = 0;
        foreach (LocalizableConfig tempObject in this._languageList)
        {
            itemList.Add(Common.LocalizedStringForKey(tempObject.Title));
            valueList.Add(tempObject.FileName);
            if (tempObject.FileName == languageType)
            {
                selectedIndex = count;
            }
            count++;
        }

        
        this.mainNode.adapterNode.mainNode.languageBtn.items = itemList.ToArray();
        this.mainNode.adapterNode.mainNode.languageBtn.values = valueList.ToArray();
        this.mainNode.adapterNode.mainNode.languageBtn.selectedIndex = selectedIndex;

        this.mainNode.adapterNode.mainNode.musicBtn.onClick.Add(this.MusicBtnEvent);
        this.mainNode.adapterNode.mainNode.vibrationBtn.onClick.Add(this.VibrationEvent);
        this.mainNode.adapterNode.mainNode.soundBtn.onClick.Add(this.SoundEffectBtnEvent);            
        this.ReloadGameVoiceView();
        this.mainNode.adapterNode.mainNode.restireBtn.onClick.Add(this.RestoreBtnEvent);
        this.mainNode.adapterNode.mainNode.cancelSubscriptionBtn.onClick.Add(this.CancelSubscriptionBtnEvent);
        this.mainNode.adapterNode.mainNode.supportBtn.onClick.Add(this.GotoFeedback);

        this.ReloadNameView();
        this.mainNode.adapterNode.mainNode.userNameNode.onClick.Add(this.UpdateNameEvent);
       
        this.educationData.modifiedUserName += this.ReloadNameView;

        // 重新刷新成当前平台
        this.mainNode.adapterNode.mainNode.status.selectedPage = "ios";
        this.mainNode.adapterNode.mainNode.status.selectedPage = "android";
    }

    private void ReloadNameView()
    {
        this.mainNode.adapterNode.mainNode.userNameNode.userNameLabel.text = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.showName;
    }

    private void UpdateNameEvent()
    {
        SingletonData<PopupManager>.Instance.ShowWindow<ModifiedNameWindow>();
    }

    private void LanguageBtnEvent()
    {
        this.ChangeLanguage(this.mainNode.adapterNode.mainNode.languageBtn.value);
    }

    private void ChangeLanguage(string fileName)
    {
        // Picking the language already in use returns before any teardown.
        if (fileName == Common.GetCurrentLanguage())
        {
            return;
        }

        // A full teardown and rebuild, in this order: all windows (this one included), the guide
        // layer and the common package are removed. The language is then stored, localization,
        // caches, modules and the default font are reloaded, and only after that are the package
        // and guide layer recreated and the current scene reloaded.
        SingletonData<PopupManager>.Instance.HideAllWindow();
        Global.Instance.RemoveGuideLayerNode();

        SingletonData<SettingManager>.Instance.RemoveCommonPackage();

        Common.SetCurrentLanguage(fileName);
        ConfigHandler<LocalizableDataHandler>.Instance.ReloadCurrentLocalizable();
        ConfigHandler<LocalizableDataHandler>.Instance.ReloadFairyLocalizable();
        SingletonData<CacheManager>.Instance.CleanLanguageCaches();
        ConfigHandler<ModuleManager>.Instance.ChangeLanguage();
        SettingManager.SetDefaultFont(fileName);

        SingletonData<SettingManager>.Instance.AddCommonPackage();
        Global.Instance.CreateGuideLayerNode();
        SingletonData<PopupManager>.Instance.ReloadEducationScene(SingletonData<SettingManager>.Instance.currentSceneName);
    }

    private void MusicBtnEvent()
    {
        // Flips and applies the stored music switch, refreshes the buttons, then restarts the
        // background music under the new setting.
        SoundManager.setMusicSwitchSetting(!SoundManager.getMusicSwitchSetting());
        SoundManager.configMusic();
        this.ReloadGameVoiceView();

        SoundManager.replayMusicAfterSetting("EducationBGM");
    }

    private void VibrationEvent()
    {
        Common.ONOFFTapticEngineSwitch(!Common.GetTapticEngineSwitch());
    }
    private void SoundEffectBtnEvent()
    {
        // isSetting holds the value before the flip. If sound was on, it is now off and UI sounds
        // are disabled; if it was off, they are enabled.
        bool isSetting = SoundManager.getSFXSwitchSetting();
        SoundManager.setSFXSwitchSetting(!isSetting);
        SoundManager.configSFX();

        if (isSetting == true)
        {
            GRoot.inst.DisableSound();
        }
        else
        {
            GRoot.inst.EnableSound();
        }

        this.ReloadGameVoiceView();
    }

    private void ReloadGameVoiceView()
    {
        bool isSetting = SoundManager.getMusicSwitchSetting();
        this.mainNode.adapterNode.mainNode.musicBtn.selected = isSetting;

        isSetting = SoundManager.getSFXSwitchSetting();
        this.mainNode.adapterNode.mainNode.soundBtn.selected = isSetting;

        bool value = Common.GetTapticEngineSwitch();
        this.mainNode.adapterNode.mainNode.vibrationBtn.selected = value;
    }

    private void RestoreBtnEvent()
    {
        // A restore runs only when IAPManager reports that one is needed. Otherwise an alert with
        // an empty title and the unsubscribedtips text is shown.
        if (SingletonData<IAPManager>.Instance.NeedRestoreButton())
        {
            SingletonData<IAPManager>.Instance.RestorePurchasedProducts(this.OnRestoredSubscription);
        }
        else
        {
            SimpleAlertWindow simpleAlertWindow = new SimpleAlertWindow(string.Empty, Common.LocalizedStringForKey("unsubscribedtips"));
            SingletonData<PopupManager>.Instance.ShowWindow(simpleAlertWindow);
        }
    }

    private void OnRestoredSubscription(bool success)
    {
        UnityEngine.Debug.Log("OnRestoredSubscription");
    }

    private void CancelSubscriptionBtnEvent()
    {
        UnityEngine.Application.OpenURL("itms-apps://apps.apple.com/account/subscriptions");
    }

    private void GotoFeedback()
    {
        // The mail title is the localized feedback template filled with the localized app name.
        // The user message is empty, and the detail line puts Application.version into the
        // localized version template.
        string title = string.Format(Common.LocalizedStringForKey("{0} feedback"), Common.LocalizedStringForKey("AppName"));
        string userMsg = string.Empty;
        string userDetailMsg = string.Format(Common.LocalizedStringForKey("version:{0}"), UnityEngine.Application.version);
        SingletonData<IAPManager>.Instance.SendMail(title, userMsg, userDetailMsg, 
            Common.LocalizedStringForKey("OkTitle"), Common.LocalizedStringForKey("CancelTitle"), Common.LocalizedStringForKey("OkTitle"));
    }
}
