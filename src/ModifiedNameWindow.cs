/*
 * A popup for renaming the player. The label shows the stored showName, tapping the name node
 * switches it to edit mode, and submit or focus-out validate the text without saving it. Saving
 * happens only in updateDta, which submitEvent calls directly on a first rename, or through a
 * rewarded ad once modifiedShowName is set. updateDta writes the name, refreshes this label and
 * the main UI, shows a success notice and updates the rank data; the window then closes.
 */
using Crosstales.BWF.Manager;
using FairyGUI;
using SettingUI;

/// <summary>
/// ModifiedNameWindow
/// </summary>
public class ModifiedNameWindow : PopupWindow<ModifiedNameMainNode>
{
    private BaseUISource _uiSource;
    private ButtonUI.AdButton _adBtn;

    public ModifiedNameWindow() : base()
    {
        this._uiSource = new BaseUISource(true, new string[] { "SettingUI" });
        this.AddUISource(_uiSource);
        this.PackageName = "SettingUI";
        this.ResourceName = "ModifiedNameMainNode";
    }

    public override void Dispose()
    {
        this._uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        this.ReloadNameView();

        this.mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("修改名字");

        this.mainNode.adapterNode.mainNode.modifiedUserNameNode.onClick.Add(this.UpdateNameEvent);
        this.mainNode.adapterNode.mainNode.modifiedUserNameNode.userNameLabel.inputTextField.onSubmit.Add(this.onSubmitEvent);
        this.mainNode.adapterNode.mainNode.modifiedUserNameNode.userNameLabel.onFocusOut.Add(this.onFocusOutEvent);
        this.mainNode.adapterNode.mainNode.modifiedUserNameNode.visible = true;

        this._adBtn = this.mainNode.adapterNode.mainNode.freeBtn as ButtonUI.AdButton;
        this._adBtn.text = Common.LocalizedStringForKey("OkTitle");
        this._adBtn.onClick.Add(this.submitEvent);

        // modifiedShowName picks the button state. If true, status 0 is shown and an ad impression
        // is logged, since submitEvent then goes through a rewarded ad. If false, status 1 is
        // shown and submit saves directly.
        if (DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.modifiedShowName)
        {
            this._adBtn.status.selectedIndex = 0;
            AdsManager.TrackingShowAds(EducationUI.EducationNode.Instance.mainData.currentEventData.id, "modifiedusername");
        }
        else
        {
            this._adBtn.status.selectedIndex = 1;
        }
    }

    private void ReloadNameView()
    {
        this.mainNode.adapterNode.mainNode.modifiedUserNameNode.userNameLabel.text = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.showName;
    }

    private void onSubmitEvent(EventContext context)
    {
        this.ModifiedName(this.mainNode.adapterNode.mainNode.modifiedUserNameNode.userNameLabel.text);
    }

    /// <summary>
    /// This only validates and never saves. Null input returns without touching the label. A bad
    /// word, or a GetUTF8Length result outside 1..20 (an empty name too), puts the stored name back
    /// in the label and shows ILLEGAL_NAME.
    /// </summary>
    private void ModifiedName(string name)
    {
        if (name == null)
        {
            return;
        }

        // 检查输入中是否含有给定数组中的字符串，如果输入中存在这个字符串，返回true，否则返回false
        if (BadWordManager.Contains(name))
        {
            this.ReloadNameView();

            EducationUI.EducationNode.Instance.showNoticeInformationNodeByErrorCode(ServerErrorCode.ILLEGAL_NAME, false);
            return;
        }

        int utf8NameLenght = StringConvert.GetUTF8Length(name);
        if (utf8NameLenght > 20 || utf8NameLenght <= 0)
        {
            this.ReloadNameView();

            EducationUI.EducationNode.Instance.showNoticeInformationNodeByErrorCode(ServerErrorCode.ILLEGAL_NAME, false);
            return;
        }
    }

    private void onFocusOutEvent(EventContext context)
    {
        // Ends edit mode by turning app quit and the close button back on, both of which
        // UpdateNameEvent turned off, then validates the typed text.
        this.CanAppQuit = true;
        this.mainNode.adapterNode.closeButton.touchable = true;
        this.ModifiedName(this.mainNode.adapterNode.mainNode.modifiedUserNameNode.userNameLabel.text);
    }

    private void UpdateNameEvent()
    {
        // Edit mode blocks app quit and the close button until onFocusOutEvent turns them back on.
        // It then places the caret after the last character and focuses the label.
        this.CanAppQuit = false;
        this.mainNode.adapterNode.closeButton.touchable = false;
        this.mainNode.adapterNode.mainNode.modifiedUserNameNode.userNameLabel.touchable = true;
        this.mainNode.adapterNode.mainNode.modifiedUserNameNode.userNameLabel.caretPosition = this.mainNode.adapterNode.mainNode.modifiedUserNameNode.userNameLabel.text.Length;
        this.mainNode.adapterNode.mainNode.modifiedUserNameNode.userNameLabel.RequestFocus();
    }

    private void updateDta()
    {
        // The name is read from the label when the call runs, not passed in. ReloadNameView
        // afterwards shows the stored value as the handler now holds it.
        string inputName = this.mainNode.adapterNode.mainNode.modifiedUserNameNode.userNameLabel.text;
        DataHandler<UserBaseDataHandler>.Instance.UpdateShowName(inputName);

        this.ReloadNameView();

        EducationUI.EducationNode.Instance.updateUserNameUI();

        EducationUI.EducationNode.Instance.showNoticeInformationNodeByString(Common.LocalizedStringForKey("modified successful!"), false);

        this.educationData.updateRankDataName();
    }

    private void submitEvent()
    {
        string inputName = this.mainNode.adapterNode.mainNode.modifiedUserNameNode.userNameLabel.text;
        // An unchanged name only shows a notice; no ad plays and nothing is saved. The comparison
        // is with the stored showName, so text that ModifiedName reset after a failed check also
        // ends up here.
        if (DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.showName == inputName)
        {
            EducationUI.EducationNode.Instance.showNoticeInformationNodeByString(Common.LocalizedStringForKey("请先修改名称"), false);
            return;
        }

        if (DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.modifiedShowName)
        {
            // The rename is completed in playAdResult once the ad reports a reward.
            EducationUI.EducationNode.Instance.playRewardedVideoAd("modifiedusername", "ad_modifiedname_click_button", this.playAdResult);
        }
        else
        {
            this.updateDta();

            this.CloseBtnEvent();
        }
    }

    /// <summary>
    /// A false result leaves the name unsaved and the window open.
    /// </summary>
    private void playAdResult(bool rewarded)
    {
        if (rewarded)
        {
            //更新数据
            this.updateDta();

            this.CloseBtnEvent();
        }
    }
}
