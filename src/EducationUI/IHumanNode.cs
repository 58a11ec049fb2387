namespace EducationUI
{
	/// <summary>
	/// The node of a human unit (HumanNode0..4).
	/// </summary>
	public interface IHumanNode
	{
		event PositionChanged positionChangedEvent;
	}
}
