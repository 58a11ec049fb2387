/// <summary>
/// How a popup shows and hides; None is the default scale-and-fade.
/// </summary>
public enum WindowAniType
{
    None = 0,
    Small,
    Middle,
    Normal,
    Full,
}
