/// <summary>
/// One upgradable value of a unit: its level and what the level gives. Effect and cost follow the
/// level at once; cost is the price of the next level (skillLvUp pays it in pieces, the others in
/// gold).
/// </summary>
public class UnitValueData
{
    public UnitValueConfig config { get; private set; }

    public int level { get; private set; }

    public UnitValueData(UnitValueConfig config, int level)
    {
        this.config = config;
        this.level = level;
    }

    public double effect
    {
        get { return config.getEffect(level); }
    }

    public double nextEffect
    {
        get { return config.getEffect(level + 1); }
    }

    public double cost
    {
        get { return config.getCost(level); }
    }

    public bool isMaxLevel
    {
        get { return level >= config.maxLevel; }
    }

    /// <summary>
    /// The next level is given for a user level instead of gold when cost.userLevel names it, e.g.
    /// {"2": 3}: level 2 is free at user level 3.
    /// </summary>
    public bool canCostByUserLevel
    {
        get { return config.cost.userLevel.ContainsKey(level + 1); }
    }

    public int costUserLevel
    {
        get { return config.cost.userLevel.intValue(level + 1); }
    }

    /// <summary>
    /// Bought and free levels stop at maxLevel.
    /// </summary>
    public void upgradeLevel(int count)
    {
        level = System.Math.Min(level + count, config.maxLevel);
    }

    /// <summary>
    /// The test menu adds or takes levels without limits.
    /// </summary>
    public void testUpgradeLevel(int count)
    {
        level += count;
    }
}
