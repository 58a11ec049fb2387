using System.Collections.Generic;

/// <summary>
/// One entry of resource.json "config", keyed by the resource id. Nothing of it is read yet: the
/// entry only makes the resource exist.
/// </summary>
public class ResourceConfig
{
    public void ReloadConfig(Dictionary<string, object> config)
    {
    }
}
