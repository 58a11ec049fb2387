using UnityEngine;

/// <summary>
/// The rewarded and interstitial ads of the ad network. No network is linked in this build: a
/// rewarded ad counts as watched to the end at once, an interstitial shows nothing.
/// </summary>
public sealed class AdsManager : SingletonData<AdsManager>
{
    public event OnPlayAdEndResult playAdEndResultEvent;
    public event OnRequestAdResult requestAdResultEvent;

    /// <summary>
    /// An ad offer was shown to the player (the placement names it) in an area.
    /// </summary>
    public static void TrackingShowAds(int eventId, string placement)
    {
        Debug.Log("AdsManager: offer shown " + placement + " in area " + eventId);
    }

    /// <summary>
    /// A rewarded ad of the placement paid out in an area.
    /// </summary>
    public static void TrackingAds(int eventId, string placement)
    {
        Debug.Log("AdsManager: reward " + placement + " in area " + eventId);
    }

    /// <summary>
    /// The ad is had and watched at once: the callback learns whether it was watched to the end,
    /// then requestAdResultEvent tells the ad rows the request is answered and
    /// playAdEndResultEvent tells everyone the ad is over.
    /// </summary>
    public void playRewardedVideoAd(string adScene, string adClickButton, OnPlayAdEndResult callback)
    {
        Debug.Log("AdsManager: rewarded ad " + adScene + " (" + adClickButton + ") watched");
        if (callback != null)
            callback(true);
        if (requestAdResultEvent != null)
            requestAdResultEvent(adScene, adClickButton, AdsType.RewardVideo, true);
        if (playAdEndResultEvent != null)
            playAdEndResultEvent(true);
    }

    public void playInterstitialAd()
    {
        Debug.Log("AdsManager: no interstitial ad to show");
    }

    /// <summary>
    /// An event the ad network sends to the app.
    /// </summary>
    public void onAppLovinEventReceived(string ev)
    {
        Debug.Log("AdsManager: " + ev);
    }
}
