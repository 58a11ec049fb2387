using UnityEngine;

/// <summary>
/// Handlers receive the HonorData that the action applies to.
/// </summary>
public delegate void OnHonorAction(HonorData honorData);
