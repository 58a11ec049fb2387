using System.Collections.Generic;

/// <summary>
/// The pool of interned strings, emptied with the other static caches when assets are unloaded;
/// nothing of this version interns a string.
/// </summary>
public static class UniqueString
{
    private static readonly Dictionary<string, string> _pool = new Dictionary<string, string>();

    public static void Clear()
    {
        _pool.Clear();
    }
}
