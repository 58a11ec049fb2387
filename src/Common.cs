using UnityEngine;

/// <summary>
/// Shared helpers: localised strings, the player's small preferences (kept in the userDefaults
/// table) and device checks.
/// </summary>
public static class Common
{
    public const string DefaultLanguage = "en";

    /// <summary>
    /// The text of key in the current language; a key with no text gives itself, since many keys
    /// are literal format strings. With cache the text is kept (CacheManager) until the language
    /// changes.
    /// </summary>
    public static string LocalizedStringForKey(string key, bool cache = false)
    {
        if (cache)
        {
            return SingletonData<CacheManager>.Instance.LocalizedString(key);
        }
        return ConfigHandler<LocalizableDataHandler>.Instance.GetString(key);
    }

    public static int IntegerFromUserDefaults(string key)
    {
        return DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key).toInt();
    }

    public static void SetIntegerToUserDefaults(int value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value, true);
    }

    public static string StringFromUserDefaults(string key)
    {
        return DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key).toString();
    }

    public static void SetStringToUserDefaults(string value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value, true);
    }

    public static bool BoolFromUserDefaults(string key)
    {
        return DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key).toInt() != 0;
    }

    public static void SetBoolToUserDefaults(bool value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value ? 1 : 0, true);
    }

    /// <summary>
    /// The FileName of the chosen LocalizableConfig.
    /// </summary>
    public static string GetCurrentLanguage()
    {
        return StringFromUserDefaults("currentLanguage") ?? DefaultLanguage;
    }

    public static void SetCurrentLanguage(string fileName)
    {
        SetStringToUserDefaults(fileName, "currentLanguage");
    }

    /// <summary>
    /// Vibration is on until the player turns it off.
    /// </summary>
    public static bool GetTapticEngineSwitch()
    {
        return DataHandler<UserDefaultsDataHandler>.Instance.GetUserData("tapticEngineSwitch").toInt(1) != 0;
    }

    public static void ONOFFTapticEngineSwitch(bool on)
    {
        SetBoolToUserDefaults(on, "tapticEngineSwitch");
    }

    /// <summary>
    /// A notched screen: taller than 2:1.
    /// </summary>
    public static bool CheckIsIPhone10()
    {
        return (float)Screen.height / Screen.width > 2f;
    }

    public static void PropertyTestLog(string message)
    {
        Debug.Log(message);
    }

    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
