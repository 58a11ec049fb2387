using UnityEngine;

/// <summary>
/// The rewarded and interstitial ads of the ad network.
/// </summary>
public sealed class AdsManager : SingletonData<AdsManager>
{
    public event OnPlayAdEndResult playAdEndResultEvent;
    public event OnRequestAdResult requestAdResultEvent;

    /// <summary>
    /// An event the ad network sends to the app.
    /// </summary>
    public void onAppLovinEventReceived(string ev)
    {
        Debug.Log("AdsManager: " + ev);
    }
}
