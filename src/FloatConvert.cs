using UnityEngine;

public static class FloatConvert
{
    public const float Epsilon = 0.000001f;

    /// <summary>
    /// A random value in [0, value).
    /// </summary>
    public static float toCCRandom01(this float value)
    {
        return Random.value * value;
    }

    /// <summary>
    /// A random value in [-value, value].
    /// </summary>
    public static float toCCRandomMINUS11(this float value)
    {
        return Random.Range(-value, value);
    }

    /// <summary>
    /// The unit vector of an angle in radians.
    /// </summary>
    public static Vector2 toV2(this float radian)
    {
        return new Vector2(Mathf.Cos(radian), Mathf.Sin(radian));
    }

    public static float toRadian(this float angle)
    {
        return angle * Mathf.Deg2Rad;
    }

    public static float toAngle(this float radian)
    {
        return radian * Mathf.Rad2Deg;
    }

    public static bool isZero(this float value)
    {
        return value == 0f;
    }

    public static bool isAbsZero(this float value)
    {
        return Mathf.Abs(value) < Epsilon;
    }
}
