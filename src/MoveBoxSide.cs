/// <summary>
/// The side of a move box a unit was clamped against (SpaceMoveBox.getMoveXY). 0 means none.
/// </summary>
public static class MoveBoxSide
{
    public const int Left = 1;
    public const int Right = 2;
    public const int Top = 3;
    public const int Bottom = 4;
}
