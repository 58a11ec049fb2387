/// <summary>
/// Npc的位置
/// </summary>
public class NPCLocation
{
    /// <summary>
    /// These are public static fields, not constants, so other code can reassign them.
    /// </summary>
    public static string NPCLocationLeftUp = "leftup";
    public static string NPCPositionLeftDown = "leftdown";
    public static string NPCPositionLeftMiddle = "leftmiddle";
    public static string NPCLocationRightUp = "rightup";
    public static string NPCPositionRightDown = "rightdown";
    public static string NPCPositionRightMiddle = "rightmiddle";
}
