using System.Collections.Generic;

/// <summary>
/// A List with a ToArray snapshot property, for loops that may change the list while they run.
/// </summary>
public class ExtendList<T> : List<T>
{
    public new T[] ToArray
    {
        get { return base.ToArray(); }
    }

    public List<T> list
    {
        get { return this; }
    }
}
