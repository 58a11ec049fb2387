using System.Collections.Generic;

/// <summary>
/// The ad props of adProp.json "config", one AdPropConfig each.
/// </summary>
public class AdPropConfigGather
{
    // 产出加倍
    public AdPropConfig outputConfig { get; private set; }

    // 人口爆发
    public AdPropConfig humanExplosionConfig { get; private set; }

    // 太空技能
    public AdPropConfig spaceSkillConfig { get; private set; }

    public void reloadConfig(Dictionary<string, object> config)
    {
        outputConfig = new AdPropConfig(DictionaryConvert.dictionaryValue(config, "output"));
        humanExplosionConfig = new AdPropConfig(DictionaryConvert.dictionaryValue(config, "humanExplosion"));
        spaceSkillConfig = new AdPropConfig(DictionaryConvert.dictionaryValue(config, "spaceSkill"));
    }
}
