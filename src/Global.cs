using System.IO;
using UnityEngine;

/// <summary>
/// The app-wide coordinator, driven by GlobalController.
/// </summary>
public class Global
{
    private static Global _instance;

    public static Global Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Global();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Where a signed-in platform's avatar is kept on this device.
    /// </summary>
    public string GetPlatformAvatarPath(string platformIdKey, string platformId)
    {
        return Path.Combine(Application.persistentDataPath, "avatar", platformIdKey + "_" + platformId + ".png");
    }
}
