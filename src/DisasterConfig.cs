/*
 * Extends the unit config for disasters. It declares five upgradeable value types and reads the
 * disaster-specific fields: a contact-house flag, a list of output additions and the nested ad
 * settings.
 */
using System.Collections.Generic;

/*
 * @Description: 灾害config 
 * @Date: 2024-03-18 15:55:52
 */
public class DisasterConfig : UnitConfig
{
    /// <summary>
    /// The skill entry uses DisasterSkillValueConfig with effectType 4, while the other four use
    /// UnitValueConfig with effectType 3.
    /// </summary>
    public static UnitValueType[] Types =
    {
        new UnitValueType("count", costType: 2, effectType: 3, valueType:"UnitValueConfig"),
        new UnitValueType("speed", costType: 2, effectType: 3, valueType:"UnitValueConfig"),
        new UnitValueType("skill", costType: 2, effectType: 4, valueType:"DisasterSkillValueConfig"),
        new UnitValueType("output", costType: 2, effectType: 3, valueType:"UnitValueConfig"),
        new UnitValueType("skillLvUp", costType: 2, effectType: 3, valueType:"UnitValueConfig"),
    };

    public override UnitValueType[] types
    {
        get { return Types; }
    }

    public bool contactHouse { get; private set; }

    public List<float> outputAddition { get; private set; }

    public DisasterAdConfig ad { get; private set; }

    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);
        contactHouse = DictionaryConvert.boolValue(parameters, "contactHouse");
        outputAddition = new List<float>();
        // When "outputAddition" is missing, the list stays empty instead of null.
        var temp = DictionaryConvert.listValue(parameters, "outputAddition");
        if (temp != null)
        {
            foreach (var item in temp)
            {
                outputAddition.Add(ObjectConvert.toFloat(item));
            }
        }
        
        // The ad settings come from the "ad" sub-dictionary and are parsed by DisasterAdConfig.
        ad = new DisasterAdConfig(DictionaryConvert.dictionaryValue(parameters, "ad"));
    }
}
