/*
 * PopupNodeOption gives each popup kind its own bit, from 1 << 1 up to 1 << 20, so several kinds
 * can be combined in one int; delegates below stop the space skill or start it for a duration.
 */
using FairyGUI;
using DG.Tweening;
using UnityEngine;

public enum PopupNodeOption {
    /// <summary>
    /// None is 0, and bit 0 belongs to no member.
    /// </summary>
    None = 0,
    NotificationLink = 0x1 << 1,
    URLScheme = 0x1 << 2,
    OfflineRewardNode = 0x1 << 3,
    Interstitial = 0x1 << 4,
    InterstitialProp = 0x1 << 5,
    EventShowReward = 0x1 << 6,
    EventInsertReward = 0x1 << 7,
    BackEventNode = 0x1 << 8,
    ShowChefNode = 0x1 << 9,
    EventUnlockNode = 0x1 << 10,
    BuyChefShowNode = 0x1 << 11,
    VIPResourceGet = 0x1 << 12,
    EventResourceGet = 0x1 << 13,
    BoostShow = 0x1 << 14,
    InterstitialTurntable = 0x1 << 15,
    RateShow = 0x1 << 16,
    LevelupShow = 0x1 << 17,
    DisasterGetNew = 0x1 << 18,
    EventRebirthWindow = 0x1 << 19,
    FreeUgradeWindow = 0x1 << 20
}

public delegate void OnStopSpaceSkill();
public delegate void OnTriggerSpaceSkill(float duration);
