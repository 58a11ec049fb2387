using System.Collections.Generic;

/// <summary>
/// A base value times named factors ("earn", "ad", "skill"...): base 2 with an "ad" of 3 gives 6.
/// A factor of 1 is neutral, 0 stops the object.
/// </summary>
public class MultiplyObjectByFloat
{
    private readonly float _baseValue;
    private readonly Dictionary<string, float> _values = new Dictionary<string, float>();

    public int objectType { get; private set; }
    public float result { get; private set; }

    public MultiplyObjectByFloat(float baseValue, int objectType)
    {
        _baseValue = baseValue;
        this.objectType = objectType;
        result = baseValue;
    }

    public void set(string key, float value)
    {
        _values[key] = value;
        result = _baseValue;
        foreach (float v in _values.Values)
        {
            result *= v;
        }
    }
}

/// <summary>
/// A base count plus named extras: the extras add up, 0 is neutral.
/// </summary>
public class MultiplyObjectByInt
{
    private readonly int _baseValue;
    private readonly Dictionary<string, int> _values = new Dictionary<string, int>();

    public int objectType { get; private set; }
    public int result { get; private set; }

    public MultiplyObjectByInt(int baseValue, int objectType)
    {
        _baseValue = baseValue;
        this.objectType = objectType;
        result = baseValue;
    }

    public void set(string key, int value)
    {
        _values[key] = value;
        result = _baseValue;
        foreach (int v in _values.Values)
        {
            result += v;
        }
    }
}
