using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level and exp tables of user.json. Exp from gold is baseGoldExp (by level) x gold x
/// goldExpCF ^ (level - 1); level-up gold is levelUpBaseGold x levelUpGoldCF ^ (level - 1).
/// </summary>
public class GameUserConfig
{
    private readonly Dictionary<string, object> _levelPopup;
    private readonly Dictionary<string, object> _baseGoldExp;

    public int maxLevel { get; private set; }
    public double levelExpBase { get; private set; }
    public double levelExpCF { get; private set; }
    public double goldExpCF { get; private set; }
    public double levelUpBaseGold { get; private set; }
    public double levelUpGoldCF { get; private set; }
    public double levelUpAdGoldCF { get; private set; }
    public double levelUpGem { get; private set; }

    public GameUserConfig(Dictionary<string, object> config)
    {
        maxLevel = config.intValue("maxLevel", 1);
        levelExpBase = config.dictionaryValue("levelExp").doubleValue("base");
        levelExpCF = config.dictionaryValue("levelExp").doubleValue("extra", 1);
        _levelPopup = config.dictionaryValue("levelPopup");
        _baseGoldExp = config.dictionaryValue("baseGoldExp");
        goldExpCF = config.doubleValue("goldExpCF", 1);
        levelUpBaseGold = config.doubleValue("levelUpBaseGold");
        levelUpGoldCF = config.doubleValue("levelUpGoldCF", 1);
        levelUpAdGoldCF = config.doubleValue("levelUpAdGoldCF", 1);
        levelUpGem = config.doubleValue("levelUpGem");
    }

    public bool containsLevelPopup
    {
        get { return _levelPopup != null && _levelPopup.Count > 0; }
    }

    /// <summary>
    /// Every how many levels the level-up window pops up, from the highest entry at or below
    /// level.
    /// </summary>
    public int getLevelPopup(int level)
    {
        return (int)fromLevel(_levelPopup, level, 1);
    }

    public double getBaseGoldExp(int level)
    {
        return fromLevel(_baseGoldExp, level, 0);
    }

    private static double fromLevel(Dictionary<string, object> table, int level, double def)
    {
        double value = def;
        int found = int.MinValue;
        foreach (KeyValuePair<string, object> kv in table ?? new Dictionary<string, object>())
        {
            int from = kv.Key.toInt();
            if (from <= level && from > found)
            {
                found = from;
                value = kv.Value.toDouble(def);
            }
        }
        return value;
    }
}

/// <summary>
/// The player's level in the current area, and the exp gathered toward the next one.
/// </summary>
public class GameUserData
{
    public GameUserConfig Config { get; private set; }
    public int userLevel { get; private set; }
    public double exp { get; private set; }

    public GameUserData(Dictionary<string, object> data, GameUserConfig config)
    {
        Config = config;
        userLevel = data.intValue("level", 1);
        exp = data.doubleValue("exp");
    }

    /// <summary>
    /// The exp needed to rise from level - 1 to level.
    /// </summary>
    public double getLevelExp(int level)
    {
        return Config.levelExpBase * Mathd.Pow(Config.levelExpCF, level - 2);
    }

    public bool needUpgradeLevel
    {
        get { return userLevel < Config.maxLevel && exp >= getLevelExp(userLevel + 1); }
    }

    public void addExp(double value)
    {
        exp += value;
    }

    /// <summary>
    /// One level up: its exp is spent, and extraExp is added after.
    /// </summary>
    public void addLevel(double extraExp)
    {
        exp = Mathd.Max(0, exp - getLevelExp(userLevel + 1)) + extraExp;
        userLevel++;
    }

    /// <summary>
    /// One level below the last with the exp it takes, so the next level-up reaches the last.
    /// </summary>
    public void testSetMaxLevel()
    {
        userLevel = Config.maxLevel - 1;
        exp = getLevelExp(Config.maxLevel);
    }

    public Dictionary<string, object> toCacheData()
    {
        return new Dictionary<string, object> { { "level", userLevel }, { "exp", exp } };
    }
}

/// <summary>
/// The level and exp (table "user"), one per area.
/// </summary>
public sealed class UserDataHandler : DataHandler<UserDataHandler>
{
    private GameUserConfig _userConfig;

    public GameUserData GameUserData { get; private set; }

    protected override void OnInit()
    {
        _configRelativeURL = "user.json";
        _tableName = "user";
        hasTableExtraPrefix = true;
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        _userConfig = new GameUserConfig(_config.dictionaryValue("user"));
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();
        GameUserData = new GameUserData(_userData, _userConfig);
    }

    public override void SaveCacheData()
    {
        _userData = GameUserData.toCacheData();
        base.SaveCacheData();
    }
}
