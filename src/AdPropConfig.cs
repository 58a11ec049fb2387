using UnityEngine;
using FairyGUI;

/// <summary>
/// None is zero, so an ad prop status field that is never set reads None.
/// </summary>
public enum AdPropUIStatus {
    None = 0,
    Check,
    Prepare,
    StayPrepare,
    Stay,
    Over
}

/// <summary>
/// Values are implicit: NotAd is 0, Ad is 1, Gem is 2.
/// </summary>
public enum AdPropUseType {
    NotAd,
    Ad,
    Gem
}

public delegate void OnDisappearAdProp(AdPropConfig adConfig);
public delegate void OnDisappearAdPropUIData(AdPropConfig adConfig);
public delegate void OnPrepareAppearAdProp(AdPropConfig adConfig);
public delegate void OnPrepareAppearAdPropUIData(AdPropConfig adConfig);
