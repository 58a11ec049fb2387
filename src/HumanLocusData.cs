using UnityEngine;

/// <summary>
/// Where a human heads when it appears: a target position or a launch radian (type says which),
/// at speedRate times the walking speed; prepare makes it wait before it moves. The objects are
/// pooled by EducationData, so whoever takes one sets every field.
/// </summary>
public class HumanLocusData
{
    public HumanLocusDataType type;
    public bool prepare;
    public Vector2 pos;
    public float radian;
    public float speedRate;
}
