using System.Collections.Generic;

/// <summary>
/// Texts kept once made: the localized strings asked for with the cache flag. They are of one
/// language, so a language switch drops them.
/// </summary>
public sealed class CacheManager : SingletonData<CacheManager>
{
    private readonly Dictionary<string, string> _languageCaches = new Dictionary<string, string>();

    public string LocalizedString(string key)
    {
        if (key == null)
        {
            return null;
        }
        if (!_languageCaches.TryGetValue(key, out string text))
        {
            text = ConfigHandler<LocalizableDataHandler>.Instance.GetString(key);
            _languageCaches[key] = text;
        }
        return text;
    }

    public void CleanLanguageCaches()
    {
        _languageCaches.Clear();
    }
}
