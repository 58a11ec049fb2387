/*
 * Holds the cost and effect formulas and the level bounds of one upgradable value, and computes
 * the cost or effect at a target level measured from the starting level.
 */
using System.Collections.Generic;

public class UnitValueConfig : NSObject
{
	public UnitCostConfig cost
	{
		get;
		private set;
	}

	public UnitBaseConfig effect
	{
		get;
		private set;
	}

	public int level
	{
		get;
		private set;
	}

	public int maxLevel
	{
		get;
		private set;
	}

	public int costType
	{
		get;
		private set;
	}

	public int effectType
	{
		get;
		private set;
	}

	public int unlockLevel
	{
		get;
		private set;
	}

	public virtual void initialize(Dictionary<string, object> parameters, int costType = 1, int effectType = 3)
	{
		this.cost = new UnitCostConfig(DictionaryConvert.dictionaryValue<string, object>(parameters, "cost", null));
		this.effect = new UnitBaseConfig(DictionaryConvert.dictionaryValue<string, object>(parameters, "effect", null));
		this.maxLevel = DictionaryConvert.intValue<string, object>(parameters, "maxLevel", 0);
		this.level = DictionaryConvert.intValue<string, object>(parameters, "level", 1);
		this.unlockLevel = DictionaryConvert.intValue<string, object>(parameters, "unlockLevel", 0);
		this.costType = costType;
		this.effectType = effectType;
	}

	public double getCost(int level)
	{
		// Grows geometrically with the level: base 100, baseExtra 1, extra 1.15 and rate 1 give
		// 100 * 1.15^2 = 132.25 at level 3 from level 1.
		return this.cost.baseValue * this.cost.baseExtra * Mathd.Pow(this.cost.extraValue, level - this.level) * this.cost.rateValue;
	}

	public double getEffect(int level)
	{
		if (this.effectType == 3)
		{
			// Code 3 grows linearly: base 10 and extra 2 give 10 + 2 * 3 = 16 at level 4 from
			// level 1. Code 4 gives 10 * 2^3 = 80 for the same inputs, and any other code gives 0.
			return this.effect.baseValue + this.effect.extraValue * (level - this.level);
		}
		if (this.effectType == 4)
		{
			return this.effect.baseValue * Mathd.Pow(this.effect.extraValue, level - this.level);
		}
		return 0.0;
	}
}
