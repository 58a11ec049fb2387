using UnityEngine;

/// <summary>
/// Sound effects. This build plays no sound; a named effect is only logged.
/// </summary>
public static class GameSoundManager
{
    public static void playSFX(string name)
    {
        if (name == null)
        {
            return;
        }
        Debug.Log("GameSoundManager: " + name);
    }
}
