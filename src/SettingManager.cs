using FairyGUI;

public sealed class SettingManager : SingletonData<SettingManager>
{
    public const string MainSceneName = "main";

    /// <summary>
    /// The area the player is in, stored as "currentSceneName" when an area is entered.
    /// </summary>
    public string currentSceneName
    {
        get { return Common.StringFromUserDefaults("currentSceneName") ?? MainSceneName; }
    }

    /// <summary>
    /// The packages every window may use (the shared buttons and effects), loaded for the whole run.
    /// </summary>
    public void AddCommonPackage()
    {
        UIPackage.AddPackage("UI/ButtonUI");
        UIPackage.AddPackage("UI/CommonUI");
    }
}
