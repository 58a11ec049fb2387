using System.Collections.Generic;

public static class ListConvert
{
    /// <summary>
    /// The item at index, or def outside the list.
    /// </summary>
    public static T objectValue<T>(List<T> list, int index, T def = default(T))
    {
        return list != null && index >= 0 && index < list.Count ? list[index] : def;
    }
}
