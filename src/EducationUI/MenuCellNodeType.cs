namespace EducationUI
{
	/// <summary>
	/// What a row of the bottom menu offers.
	/// </summary>
	public enum MenuCellNodeType
	{
		ChangeScene,
		AdTapHouse,
		HumanOutput,
		HumanSpeed,
		HumanExtraCount,
		DisasterCount,
		DisasterAd,
		DisasterOutput,
		DisasterSpeed,
		DisasterSkill,
		DisasterSkillLvUp,
		RemoveAd,
		Switch
	}
}
