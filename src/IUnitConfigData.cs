/// <summary>
/// Typed lookups by key into a unit's other config, each taking a default: null, 0, 0, false or
/// null unless one is passed.
/// </summary>
public interface IUnitConfigData {
    object getOtherConfig(string key, object defaultValue = null);

    int getIntFromOtherConfig(string key, int defaultValue = 0);

    float getFloatFromOtherConfig(string key, float defaultValue = 0);

    bool getBoolFromOtherConfig(string key, bool defaultValue = false);

    string getStringFromOtherConfig(string key, string defaultValue = null);
}
