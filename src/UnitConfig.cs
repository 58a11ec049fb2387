/*
 * Builds a unit's value configs from a parameter dictionary, creating one for each entry in the
 * types a subclass supplies.
 */
using System.Collections.Generic;

public class UnitConfig
{
	public int id
	{
		get;
		private set;
	}

	public Dictionary<string, UnitValueConfig> values
	{
		get;
		private set;
	}

	public virtual UnitValueType[] types
	{
		get
		{
			return null;
		}
	}

	public virtual void initialize(Dictionary<string, object> parameters)
	{
		this.id = DictionaryConvert.intValue<string, object>(parameters, "id", 0);
		this.values = new Dictionary<string, UnitValueConfig>();
		UnitValueType[] valueTypes = this.types;
		// A subclass must override types to return an array, because the base getter returns null
		// and the loop would then throw NullReferenceException. Each entry's sub-dictionary, found
		// under its key, initializes a config obtained by className. If a key repeats, the last
		// entry wins.
		for (int i = 0; i < valueTypes.Length; i++)
		{
			UnitValueType unitValueType = valueTypes[i];
			UnitValueConfig valueConfig = SingletonData<DataUtils>.Instance.getObject<UnitValueConfig>(unitValueType.className);
			valueConfig.initialize(DictionaryConvert.dictionaryValue<string, object>(parameters, unitValueType.key, null), unitValueType.cost, unitValueType.effect);
			this.values[unitValueType.key] = valueConfig;
		}
	}
}
