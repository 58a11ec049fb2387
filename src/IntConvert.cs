/// <summary>
/// NotFound (-1) is the marker a config writes where a value is to be worked out instead.
/// </summary>
public static class IntConvert
{
    public const int NotFound = -1;

    /// <summary>
    /// A uniform random index in [0, count).
    /// </summary>
    public static int toCCRandomIndex(this int count)
    {
        return UnityEngine.Random.Range(0, count);
    }

    public static bool isNotFound(this int value)
    {
        return value == NotFound;
    }
}
