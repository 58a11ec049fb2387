/*
 * Trial callbacks and the listener a trial group asks for the player level, original and current
 * disasters, total and per-unit gold, and the unlocked house count.
 */
using System.Collections.Generic;
using FairyGUI;
using DG.Tweening;
using UnityEngine;

public delegate void OnTrialGroupStart();
public delegate void OnTrialGroupUpdate();
public delegate void OnTrialGroupStat(TrialData trialData);
public delegate void OnTrialAction(TrialData trialData);
public interface ITrialGroupListener {
    int trialUserLevel();

    List<DisasterData> trialOriginDisasters();

    List<DisasterData> trialDisasters();

    double trialTotalGold();

    double trialUnitGold();

    int trialUnlockHouseCount();
}
