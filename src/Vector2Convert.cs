using UnityEngine;

public static class Vector2Convert
{
    /// <summary>
    /// The direction from one point to another in radians, or def when they coincide.
    /// </summary>
    public static float radian(this Vector2 from, Vector2 to, float def = 0)
    {
        Vector2 d = to - from;
        return d.sqrMagnitude < FloatConvert.Epsilon ? def : Mathf.Atan2(d.y, d.x);
    }

    /// <summary>
    /// Whether a ray from p along dir enters the box; hit gets the nearest entry point.
    /// </summary>
    public static bool rayCast(this Vector2 p, Vector2 dir, Rect box, ref Vector2 hit)
    {
        float tMin = 0f;
        float tMax = float.MaxValue;
        float[] origin = { p.x, p.y };
        float[] direction = { dir.x, dir.y };
        float[] min = { box.xMin, box.yMin };
        float[] max = { box.xMax, box.yMax };
        for (int i = 0; i < 2; i++)
        {
            if (Mathf.Abs(direction[i]) < FloatConvert.Epsilon)
            {
                if (origin[i] < min[i] || origin[i] > max[i])
                {
                    return false;
                }
                continue;
            }
            float t1 = (min[i] - origin[i]) / direction[i];
            float t2 = (max[i] - origin[i]) / direction[i];
            tMin = Mathf.Max(tMin, Mathf.Min(t1, t2));
            tMax = Mathf.Min(tMax, Mathf.Max(t1, t2));
            if (tMin > tMax)
            {
                return false;
            }
        }
        hit = p + dir * tMin;
        return true;
    }
}
