/// <summary>
/// The side a house sends its people out of, as the house config's produce.angle.direct names
/// it. A house without it uses its side hole.
/// </summary>
public static class Direct
{
    public const string Top = "Top";
}
