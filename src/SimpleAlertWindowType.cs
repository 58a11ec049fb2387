/// <summary>
/// The buttons of a SimpleAlertWindow: ok alone, or ConfirmBtn, ok and cancel.
/// </summary>
public enum SimpleAlertWindowType
{
    OkBtn = 0,
    ConfirmBtn,
}
