/*
 * Two status values for a trial group: normal running and cooldown.
 */
using UnityEngine;

public class TrialGroupStatus
{
    public const int Stay = 0; //正常
    public const int Cooldown = 1; //倒计时冷却
}
