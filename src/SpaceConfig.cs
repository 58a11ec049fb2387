/*
 * Holds the space unit's settings, built from the "skill" entry of a parameter dictionary into a
 * SpaceSkillConfig.
 */
using System.Collections.Generic;

public class SpaceConfig
{

    public SpaceSkillConfig skill { get; private set; }

    public SpaceConfig(Dictionary<string, object> parameters)
    {
        skill = new SpaceSkillConfig(DictionaryConvert.dictionaryValue(parameters, "skill"));
    }
}
