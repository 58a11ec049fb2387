using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

/// <summary>
/// One language the settings offer: Title is the key of its name, FileName the strings file, Font
/// the font of its texts.
/// </summary>
public class LocalizableConfig
{
    public string Title { get; private set; }
    public string FileName { get; private set; }
    public string Font { get; private set; }

    public LocalizableConfig(Dictionary<string, object> config)
    {
        Title = config.stringValue("Title");
        FileName = config.stringValue("FileName");
        Font = config.stringValue("Font");
    }
}

/// <summary>
/// The language list (localizable.json) and the strings of the current language
/// (Resources/Localization/&lt;FileName&gt;.json, key to text), with the translations of the UI
/// layouts' own texts (Localization/FairyGUI/&lt;FileName&gt;.xml, FairyGUI's strings format).
/// </summary>
public sealed class LocalizableDataHandler : ConfigHandler<LocalizableDataHandler>
{
    public const string StringsFolder = "Localization/";
    public const string FairyStringsFolder = "Localization/FairyGUI/";

    private List<LocalizableConfig> _languages;
    private Dictionary<string, object> _strings;

    protected override void OnInit()
    {
        _configRelativeURL = "localizable.json";
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _languages = new List<LocalizableConfig>();
        foreach (object obj in _config.listValue("languages"))
        {
            _languages.Add(new LocalizableConfig(obj.toDictionary()));
        }
        ReloadCurrentLocalizable();
        ReloadFairyLocalizable();
        SettingManager.SetDefaultFont(Common.GetCurrentLanguage());
    }

    public List<LocalizableConfig> GetLanguageList()
    {
        return _languages;
    }

    /// <summary>
    /// Loads the strings of Common.GetCurrentLanguage(); an unknown language leaves every key as
    /// it is.
    /// </summary>
    public void ReloadCurrentLocalizable()
    {
        TextAsset textAsset = Resources.Load<TextAsset>(StringsFolder + Common.GetCurrentLanguage() + ".json");
        _strings = textAsset == null ? new Dictionary<string, object>() : JsonParse.DeserializeObject(textAsset.text).toDictionary();
    }

    /// <summary>
    /// Layouts built from now on show their texts in the current language; one with no
    /// translations keeps the layouts' own.
    /// </summary>
    public void ReloadFairyLocalizable()
    {
        TextAsset textAsset = Resources.Load<TextAsset>(FairyStringsFolder + Common.GetCurrentLanguage() + ".xml");
        UIPackage.SetStringsSource(new XML(textAsset == null ? "<resources/>" : textAsset.text));
    }

    public string GetString(string key)
    {
        if (_strings == null)
        {
            LoadConfig();
        }
        return key == null ? null : _strings.stringValue(key, key);
    }
}
