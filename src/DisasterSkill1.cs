/// <summary>
/// The skill of disaster 1 (the mammoth). Only its tips switch is here yet.
/// </summary>
public class DisasterSkill1 : DisasterSkill
{
    /// <summary>
    /// Whether the disaster shows its tap tips: set from EducationData.FirstOpen when a disaster 1
    /// is made.
    /// </summary>
    public static bool Disaster1IsShowTips;
}
