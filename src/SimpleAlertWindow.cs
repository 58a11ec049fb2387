using System;
using CommonUI;

/// <summary>
/// A message under a title. Its ok button (and with ConfirmBtn its cancel button) runs the
/// matching callback, if any, and closes it. The CommonUI package is one of the common packages
/// (SettingManager.AddCommonPackage), so the window loads none of its own.
/// </summary>
public class SimpleAlertWindow : PopupWindow<SimpleAlertMainNode>
{
    private string _title;
    private string _content;
    private SimpleAlertWindowType _type;
    private Action _okCallback;
    private Action _cancelCallback;
    private string _okTitle;

    public SimpleAlertWindow(string title, string content)
        : this(title, content, SimpleAlertWindowType.OkBtn, null, null, Common.LocalizedStringForKey("OkTitle"))
    {
    }

    public SimpleAlertWindow(string title, string content, SimpleAlertWindowType type, Action okCallback, Action cancelCallback, string okTitle) : base()
    {
        this.PackageName = "CommonUI";
        this.ResourceName = "SimpleAlertMainNode";
        this._title = title;
        this._content = content;
        this._type = type;
        this._okCallback = okCallback;
        this._cancelCallback = cancelCallback;
        this._okTitle = okTitle;
    }

    protected override void OnInit()
    {
        base.OnInit();

        SimpleAlertNode node = this.mainNode.adapterNode.mainNode;
        node.titleLabel.text = this._title;
        node.contentLabel.text = this._content;
        node.okBtn.text = this._okTitle;
        node.okBtn.onClick.Add(this.okBtnEvent);
        // Only a confirmation asks whether to go on; a plain alert has its ok button alone.
        node.cancelBtn.visible = this._type == SimpleAlertWindowType.ConfirmBtn;
        node.cancelBtn.text = Common.LocalizedStringForKey("CancelTitle");
        node.cancelBtn.onClick.Add(this.cancelBtnEvent);
    }

    private void okBtnEvent()
    {
        this.CloseBtnEvent();
        if (this._okCallback != null)
        {
            this._okCallback();
        }
    }

    private void cancelBtnEvent()
    {
        this.CloseBtnEvent();
        if (this._cancelCallback != null)
        {
            this._cancelCallback();
        }
    }
}
