/*
 * Exposes a data dictionary and reloads from a given one.
 */
using System.Collections.Generic;

public interface IReloadData
{
    Dictionary<string, object> Data { get; }

    void ReloadData(Dictionary<string, object> data);
}
