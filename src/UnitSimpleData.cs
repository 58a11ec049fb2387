using System.Collections.Generic;

/// <summary>
/// Saved data built from a config. A reload sets the config, runs initialize (which creates the
/// collections), fills the object from the saved dictionary or, when there is none, from the
/// config, then runs updateValue. toCacheData refreshes and returns the same dictionary every
/// time, so a parent can keep it in its own saved data.
/// </summary>
public class UnitSimpleData<T>
{
    public T config { get; private set; }

    protected Dictionary<string, object> cacheData;

    public virtual void initialize()
    {
        cacheData = new Dictionary<string, object>();
    }

    public void reloadData(Dictionary<string, object> parameters, T config)
    {
        this.config = config;
        initialize();
        if (parameters == null)
        {
            reloadDataByConfig();
        }
        else
        {
            reloadDataByData(parameters);
        }
        updateValue();
    }

    public void reloadByConfig(T config)
    {
        reloadData(null, config);
    }

    public void reloadByData(Dictionary<string, object> parameters, T config)
    {
        reloadData(parameters, config);
    }

    /// <summary>
    /// The saved dictionary becomes the cache, so keys this class does not know are kept.
    /// </summary>
    protected virtual void reloadDataByData(Dictionary<string, object> parameters)
    {
        cacheData = parameters;
    }

    protected virtual void reloadDataByConfig()
    {
    }

    protected virtual void updateValue()
    {
    }

    public virtual Dictionary<string, object> toCacheData()
    {
        return cacheData;
    }
}
