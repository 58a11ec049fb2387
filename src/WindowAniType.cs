/// <summary>
/// How a popup window comes and goes (PopupWindow.ShowAnimation): None is the default pop-in,
/// Middle rises from below; any other kind takes the full-screen pop-in.
/// </summary>
public enum WindowAniType {
    None = 0,
    Small,
    Middle,
    Normal
}
