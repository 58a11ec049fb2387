/// <summary>
/// World-wide switches and factors of the education scene.
/// </summary>
public static class EduParameter
{
    /// <summary>
    /// Whether disaster nodes are shown. The menu's switch row flips it and stores it under its
    /// switch key.
    /// </summary>
    public static bool CanShowBuoy = true;

    /// <summary>
    /// World units per second for one unit of disaster speed, one metre (EducationNode.meter).
    /// </summary>
    public static float DisasterSpeedCF = 100f;
}
