/// <summary>
/// Describes one value slot: the key UnitConfig reads it from and stores it under, its cost and
/// effect mode codes, and the class name of its config object. The constants are known keys.
/// </summary>
public class UnitValueType
{
	public const string Count = "count";

	public const string Speed = "speed";

	public const string Skill = "skill";

	public const string Produce = "produce";

	public const string Rate = "rate";

	public const string Output = "output";

	public const string SkillLvUp = "skillLvUp";

	public string key
	{
		get;
		private set;
	}

	public int cost
	{
		get;
		private set;
	}

	public int effect
	{
		get;
		private set;
	}

	public string className
	{
		get;
		private set;
	}

	public UnitValueType(string key, int costType, int effectType, string valueType)
	{
		this.key = key;
		this.cost = costType;
		this.effect = effectType;
		this.className = valueType;
	}
}
