/*
 * Defines the ad type ids and reads each type's ad settings from a parameter dictionary.
 * DisasterAdBaseConfig holds one type's values, with fallbacks for a few of them, and
 * DisasterAdConfig builds one per type from the "speedup" and "skill" sub-dictionaries, together
 * with an unlock level.
 */
using System.Collections.Generic;

/*
 * @Description: 加速  
 * @Date: 2024-03-18 16:26:29
 */
public class DisasterAdType
{
    public const int Speedup = 0;

    /// <summary>
    /// Speed has the same value, 0, as Speedup, so both names select the same entry.
    /// </summary>
    public const int Speed = Speedup;

    public const int Skill = 1;
    
    /// <summary>
    /// Max is the number of types, not a type id; loops elsewhere run over 0 to Max-1, which covers
    /// Speedup and Skill.
    /// </summary>
    public const int Max = 2;
}

public class DisasterAdBaseConfig
{
    public float duration { get; private set; }
    public float rate { get; private set; }
    public float maxCount { get; private set; }
    
    public float interval { get; private set; }

    public double gem { get; private set; }
    
    

    public float gemRate { get; private set; }


    public DisasterAdBaseConfig(Dictionary<string, object> parameters) 
    {
        duration = DictionaryConvert.floatValue(parameters, "duration");
        rate = DictionaryConvert.floatValue(parameters, "rate");
        // The fallback of 4 is used by DisasterAdData as the multiplier from one duration to the
        // remaining-time cap.
        maxCount = DictionaryConvert.floatValue(parameters, "maxCount", 4);
        interval = DictionaryConvert.floatValue(parameters, "interval", 120);
        gem = DictionaryConvert.doubleValue(parameters, "gem");
        gemRate = DictionaryConvert.floatValue(parameters, "gemRate", 2);
    }
}

public class DisasterAdConfig
{
    /// <summary>
    /// 0加速 1 召唤
    /// </summary>
    public Dictionary<int, DisasterAdBaseConfig> cons { get; private set; }
    
    /// <summary>
    /// 解锁等级
    /// </summary>
    public int unlockLevel { get; private set; }

    /// <summary>
    /// With this constructor, cons is never assigned and stays null.
    /// </summary>
    public DisasterAdConfig()
    {
        
    }

    public DisasterAdConfig(Dictionary<string, object> parameters)
    {
        cons = new Dictionary<int, DisasterAdBaseConfig>();
        // Keyed by DisasterAdType, because the data class indexes cons by type.
        cons[DisasterAdType.Speedup] = new DisasterAdBaseConfig(DictionaryConvert.dictionaryValue(parameters, "speedup"));
        cons[DisasterAdType.Skill] = new DisasterAdBaseConfig(DictionaryConvert.dictionaryValue(parameters, "skill"));
        // When "unlockLevel" is absent, the level falls back to 5.
        unlockLevel = DictionaryConvert.intValue(parameters, "unlockLevel", 5);
    }
}
