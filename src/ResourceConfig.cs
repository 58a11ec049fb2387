using System.Collections.Generic;

/// <summary>
/// One entry of resource.json "config", keyed by the resource id. The game reads none of its
/// values, so it keeps none: the entry's id alone makes the resource exist.
/// </summary>
public class ResourceConfig
{
    public void ReloadConfig(Dictionary<string, object> config)
    {
    }
}
