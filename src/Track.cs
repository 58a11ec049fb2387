using UnityEngine;

/// <summary>
/// Analytics of where gems are spent.
/// </summary>
public static class Track
{
    public static void TrackingGemCost(string placement)
    {
        Debug.Log("Track gem cost: " + placement);
    }
}
