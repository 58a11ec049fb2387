using System.Collections.Generic;

/// <summary>
/// A pool of interned strings, emptied with the other static caches when assets are unloaded.
/// </summary>
public static class UniqueString
{
    private static readonly Dictionary<string, string> _pool = new Dictionary<string, string>();

    public static void Clear()
    {
        _pool.Clear();
    }
}
