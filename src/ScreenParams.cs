/// <summary>
/// The safe-area insets of a notched screen (Common.CheckIsIPhone10), in GRoot units.
/// </summary>
public static class ScreenParams
{
    public static float IphoneXTopHeight = 84f;

    public static float IphoneXBottomHeight = 65f;
}
