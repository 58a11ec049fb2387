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
}
