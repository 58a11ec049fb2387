/*
 * Numeric task kinds plus the table mapping config type strings to them; TaskConfig resolves its
 * type here, and TaskGroupData.statCount also uses the number as a task id.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskType
{
    public const int KillHuman = 1;
    public const int UseDisasterSkill = 2;
    public const int UpgradeHuman = 3;
    public const int UpgradeDisaster = 4;
    public const int WatchAds = 5;

    public static Dictionary<string, int> Types = new Dictionary<string, int>()
    {
        {"killHuman", KillHuman },
        {"useDisasterSkill", UseDisasterSkill },
        {"upgradeHuman", UpgradeHuman },
        {"upgradeDisaster", UpgradeDisaster },
        {"watchAds", WatchAds },
    };
}
