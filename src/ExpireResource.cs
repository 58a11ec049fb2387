/*
 * Callbacks about a ResourceMultipleData's expiry; the interval callback reports back through the
 * ref success flag, and force defaults to false.
 */
using UnityEngine;

public delegate void LateUpdateResourceGold();
public delegate void OnExpireOver(ResourceMultipleData data);
public delegate void OnExpireChange(ResourceMultipleData data);
public delegate void OnExpireCallByInterval(ResourceMultipleData data, ref bool success);
public delegate void OnExpireHandle(ResourceMultipleData data, bool force = false);
