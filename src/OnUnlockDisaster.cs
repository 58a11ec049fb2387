/*
 * Callbacks for disaster unlock and upgrade, and for earn-disaster-count upgrades.
 */
using DG.Tweening;
using FairyGUI;
using Stores;
using UnityEngine;

public delegate void OnUnlockDisaster(DisasterData disasterData);
public delegate void OnUpgradeDisaster(DisasterData disasterData);
public delegate void OnUpgradeEarnDisasterCount(EarnDisasterCountConfig config);
