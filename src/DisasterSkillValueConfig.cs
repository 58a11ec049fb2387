/*
 * Extends the unit value config with disaster skill fields. After the base parsing, it reads each
 * field from the parameter dictionary.
 */
using System.Collections.Generic;

/*
 * @Description: 灾害数值config 
 * @Date: 2024-05-15 17:39:28
 */
public class DisasterSkillValueConfig : UnitValueConfig
{
    public int id { get; private set; }
    
    public float moveRate { get; private set; }
    
    public int count { get; private set; }

    public float interval { get; private set; }
    
    public float holdInterval { get; private set; }

    public float speed { get; private set; }
    
    public float duration { get; private set; }
    
    public float value1 { get; private set; }

    public override void initialize(Dictionary<string, object> parameters, int costType = 1, int effectType = 3)
    {
        // The base parsing runs first, with the cost and effect types it is given.
        base.initialize(parameters, costType, effectType);

        id = DictionaryConvert.intValue(parameters, "id");
        // moveRate falls back to 1 and duration to 2; the other fields take DictionaryConvert's
        // own default when their key is absent.
        moveRate = DictionaryConvert.floatValue(parameters, "moveRate", 1);
        count = DictionaryConvert.intValue(parameters, "count");
        interval = DictionaryConvert.floatValue(parameters, "interval");
        holdInterval = DictionaryConvert.floatValue(parameters, "holdInterval");
        speed = DictionaryConvert.floatValue(parameters, "speed");
        duration = DictionaryConvert.floatValue(parameters, "duration", 2);
        value1 = DictionaryConvert.floatValue(parameters, "value1");
    }
}
