using UnityEngine;

/// <summary>
/// Sound effects. This machine has no audio device, so a played effect is only logged.
/// </summary>
public static class GameSoundManager
{
    public static void playSFX(string name)
    {
        if (name == null)
        {
            return;
        }
        Debug.Log("sfx: " + name);
    }
}
