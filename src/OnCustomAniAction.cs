using UnityEngine;

/// <summary>
/// An effect animation reached its hit frame; box is the area hit, in world coordinates.
/// </summary>
public delegate void OnCustomAniAction(Rect box);
