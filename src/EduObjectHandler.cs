/// <summary>
/// Object kinds and states, cast to int where they are used. The values equal the constant
/// classes they mirror (HouseStatus, HonorType, TaskType, TrialType).
/// </summary>
public class EduObjectHandler
{
    /// <summary>
    /// Resource ids (resource.json) and the object types of the multipliers.
    /// </summary>
    public enum CommonObject
    {
        resource = 0,
        resourceGold = 1,
        resourceGem = 2,
        practice = 6,
        countMuti = 7,
        resourceDSLP = 101,
    }

    /// <summary>
    /// The boost timers of an area, also the ids of adProp.json.
    /// </summary>
    public enum EventResourceMultipleType
    {
        output = 1,
        speedup = 2,
        humanExplosion = 3,
        spaceSkill = 4,
    }

    public enum HouseStatus
    {
        locked = global::HouseStatus.Lock,
        unlocking = global::HouseStatus.Unlocking,
        open = global::HouseStatus.Unlock,
    }

    /// <summary>
    /// Equal to DisasterAdType.
    /// </summary>
    public enum DisasterMultipleObject
    {
        speedup = 0,
        skill = 1,
    }

    public enum EventRebirthStatus
    {
        buying = 3,
    }

    public enum HonorType
    {
        killHuman = global::HonorType.KillHuman,
        upgradeHuman = global::HonorType.UpgradeHuman,
        completeTrial = global::HonorType.CompleteTrial,
        disasterCount = global::HonorType.DisasterCount,
        unlockArea = global::HonorType.UnlockArea,
    }

    public enum TaskType
    {
        killHuman = global::TaskType.KillHuman,
        useDisasterSkill = global::TaskType.UseDisasterSkill,
        upgradeHuman = global::TaskType.UpgradeHuman,
        upgradeDisaster = global::TaskType.UpgradeDisaster,
        watchAds = global::TaskType.WatchAds,
    }

    public enum TrialType
    {
        killHuman = global::TrialType.KillHuman,
        useDisasterSkill = global::TrialType.UseDisasterSkill,
        disasterKillHuman = global::TrialType.DisasterKillHuman,
        userLevel = global::TrialType.UserLevel,
        upgradeDisaster = global::TrialType.UpgradeDisaster,
        gold = global::TrialType.Gold,
        unlockHouse = global::TrialType.UnlockHouse,
        upgradeHuman = global::TrialType.UpgradeHuman,
    }
}
