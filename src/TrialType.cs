/*
 * Numeric trial kinds and the table mapping config type strings to them; TrialConfig resolves its
 * type here, and TrialData branches on these values when starting and counting a trial.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrialType
{
    public const int KillHuman = 1; //消灭人类
    public const int UseDisasterSkill = 2; //使用灾害技能
    public const int DisasterKillHuman = 3; //指定灾害消灭人类
    public const int UserLevel = 4; //UFO等级
    public const int UpgradeDisaster = 5; //指定灾害等级
    public const int Gold = 6; //金币
    public const int UnlockHouse = 7; //解锁人类房屋
    /// <summary>
    /// No start rule in TrialData handles UpgradeHuman, so it keeps the config target and adds up
    /// reported counts.
    /// </summary>
    public const int UpgradeHuman = 8;

    public static Dictionary<string, int> Types = new Dictionary<string, int>()
    {
        {"killHuman", KillHuman },
        {"useDisasterSkill", UseDisasterSkill },
        {"disasterKillHuman", DisasterKillHuman },
        {"userLevel", UserLevel },
        {"upgradeDisaster", UpgradeDisaster },
        {"gold", Gold },
        {"unlockHouse", UnlockHouse },
        {"upgradeHuman", UpgradeHuman },
    };
}
