/*
 * Shared ad-flow types: request states, the two ad kinds (RewardVideo is 0), playback outcomes,
 * and callbacks that carry the ad scene, clicked button, ad kind and a bool result.
 */
using UnityEngine;

public delegate void OnHouseAction(HouseData houseData);
public enum AdsStatus {
    None,
    Init,
    Request,
    Success,
    Failed
}

public enum AdsType {
    RewardVideo = 0,
    InterstitialAd
}

public enum AdsPlayStatus {
    None = 0,
    Show,
    Rejected,
    Rewarded
}

public delegate void OnPlayAdEndResult(bool result);
public delegate void OnPlayAdResult(string adScene, string adClickButton, AdsType type, bool result);
public delegate void OnRequestAdResult(string adScene, string adClickButton, AdsType type, bool result);
public delegate void OnRequestAdTimeout(AdsType type);
