using UnityEngine;

/// <summary>
/// The music and sound effect switches, kept in the player's preferences and on until turned off.
/// This machine has no audio device, so applying them and playing music are only logged.
/// </summary>
public static class SoundManager
{
    public static bool getMusicSwitchSetting()
    {
        return DataHandler<UserDefaultsDataHandler>.Instance.GetUserData("musicSwitch").toInt(1) != 0;
    }

    public static void setMusicSwitchSetting(bool on)
    {
        Common.SetBoolToUserDefaults(on, "musicSwitch");
    }

    public static bool getSFXSwitchSetting()
    {
        return DataHandler<UserDefaultsDataHandler>.Instance.GetUserData("sfxSwitch").toInt(1) != 0;
    }

    public static void setSFXSwitchSetting(bool on)
    {
        Common.SetBoolToUserDefaults(on, "sfxSwitch");
    }

    public static void configMusic()
    {
        Debug.Log("music: " + (getMusicSwitchSetting() ? "on" : "off"));
    }

    public static void configSFX()
    {
        Debug.Log("sfx: " + (getSFXSwitchSetting() ? "on" : "off"));
    }

    /// <summary>
    /// The music starts again from the beginning if it is on.
    /// </summary>
    public static void replayMusicAfterSetting(string music)
    {
        if (getMusicSwitchSetting())
        {
            Debug.Log("music: play " + music);
        }
    }
}
