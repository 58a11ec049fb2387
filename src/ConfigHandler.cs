using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A config table loaded from Resources/Config by _configRelativeURL. With hasConfigExtraPrefix the
/// table is the current area's (Resources/Config/&lt;area&gt;/...). JSON tables are parsed into
/// _config before OnLoadConfig; protobuf tables are left to the subclass.
/// </summary>
public class ConfigHandler<T> : SingletonData<T>, IConfigHandler where T : ConfigHandler<T>, new()
{
    public const string ConfigFolder = "Config/";

    protected string _configRelativeURL;
    protected bool isProtobuf;
    protected bool hasConfigExtraPrefix;
    protected Dictionary<string, object> _config = new Dictionary<string, object>();

    public bool loadAsync { get; set; }

    public bool configLoaded { get; set; }

    /// <summary>
    /// The area every per-area table belongs to: the current scene name.
    /// </summary>
    protected static string extraPrefix
    {
        get { return SingletonData<SettingManager>.Instance.currentSceneName; }
    }

    /// <summary>
    /// A handler without a config URL loads nothing and only counts as loaded.
    /// </summary>
    public void LoadConfig()
    {
        if (_configRelativeURL != null)
        {
            string path = ConfigFolder + (hasConfigExtraPrefix ? extraPrefix + "/" : "") + _configRelativeURL;
            TextAsset textAsset = Resources.Load<TextAsset>(path);
            if (textAsset == null)
            {
                throw new System.IO.FileNotFoundException("Config not found: Resources/" + path);
            }
            OnLoadConfig(textAsset);
        }
        configLoaded = true;
    }

    protected virtual void OnLoadConfig(TextAsset textAsset)
    {
        _config = isProtobuf ? new Dictionary<string, object>() : JsonParse.DeserializeObject(textAsset.text).toDictionary(new Dictionary<string, object>());
    }

    public virtual void ChangeLanguage()
    {
    }

    public virtual void RemoveDelegate()
    {
    }
}
